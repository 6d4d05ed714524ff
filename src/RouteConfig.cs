/*
 * Sets up conventional routing for the site.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace blogMVC
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handlers bypass MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // Attribute routes are added before the conventional route, so paths like /about reach
            // DefaultController through their Route attributes.
            routes.MapMvcAttributeRoutes();

            // The fallback route: an empty path goes to DefaultController.Index.
            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Default", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
