/*
 * Registers the portfolio area with a route under portfolio/ whose action defaults to Index.
 */
using System.Web.Mvc;

namespace blogMVC.Areas.portfolio
{
    public class portfolioAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "portfolio";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // No default controller is given, so a URL must name one. /portfolio alone does not
            // match, while /portfolio/X maps to Index of controller X.
            context.MapRoute(
                "portfolio_default",
                "portfolio/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
