using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace blogMVC
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Area routes are added before RegisterRoutes, so "admin/..." URLs reach the area
            // first.
            AreaRegistration.RegisterAllAreas();
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            var factories = ValueProviderFactories.Factories;
            // Swaps the built-in form provider in place, keeping its lookup position; First throws
            // if it is missing.
            factories[factories.IndexOf(factories.OfType<FormValueProviderFactory>().First())] = new AllowHtmlFormValueProviderFactory();
        }
    }

    // Under Mono, Request.Unvalidated.Form validates too once request validation is on, so [AllowHtml]
    // fields were refused; their values are read from the form that was kept before validation.
    public class AllowHtmlFormValueProviderFactory : ValueProviderFactory
    {
        public override IValueProvider GetValueProvider(ControllerContext controllerContext)
        {
            var context = controllerContext.HttpContext;
            // When the item is absent or not shaped this way, the unvalidated form is used
            // instead.
            var unvalidated = (context.Items["__MWI_UNVALIDATED_DATA_KEY"] as object[])?[0] as NameValueCollection;
            // Validated form for normal fields, unvalidated values for [AllowHtml] fields.
            return new NameValueCollectionValueProvider(context.Request.Form, unvalidated ?? context.Request.Unvalidated.Form, CultureInfo.CurrentCulture);
        }
    }
}
