/*
 * Registers the admin area so that URLs under admin/ map to its controllers, with Login and Index
 * as defaults.
 */
using System.Web.Mvc;

namespace blogMVC.Areas.admin
{
    public class adminAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "admin";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            // For example, /admin alone opens LoginController.Index, and /admin/Blog/Guncelle/5
            // passes 5 as id.
            context.MapRoute(
                "admin_default",
                "admin/{controller}/{action}/{id}",
                new { controller = "Login",action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
