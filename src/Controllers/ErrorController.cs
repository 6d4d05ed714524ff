/*
 * Renders the NotFound view without a model.
 */
using System.Web;
using System.Web.Mvc;

namespace blogMVC.Controllers
{
    public class ErrorController : Controller
    {
        public ActionResult NotFound()
        {
            return View();
        }
    }
}
