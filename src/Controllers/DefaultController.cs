/*
 * Public site pages. Index and Blog list visible rows of anasayfa and yazilar ordered by sira,
 * About shows the hakkimizda row with key 1, and YaziDetay shows one visible post. Store and
 * Contact only render views. Attribute routes give these pages short paths such as /blog and
 * /yazi/{id}/{baslik}; they take effect because RouteConfig calls MapMvcAttributeRoutes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using blogMVC.Models;

namespace blogMVC.Controllers
{
    public class DefaultController : Controller
    {
        // GET: Default
        public ActionResult Index()
        {
            using(blogEntities db = new blogEntities())
            {
                // gorunurluk is nullable on anasayfa, and == true leaves out rows where it is null
                // or false.
                var model = db.anasayfa.Where(x => x.gorunurluk == true).OrderBy(x => x.sira).ToList();
                return View(model);
            }
        }

        [Route("about")]
        public ActionResult About()
        {
            using (blogEntities db = new blogEntities())
            {
                // This reads the row with key 1, while the admin About pages pick the row that
                // First returns.
                var model = db.hakkimizda.Find(1);
                return View(model);
            }
        }

        [Route("blog")]
        public ActionResult Blog()
        {
            using (blogEntities db = new blogEntities())
            {
                var model = db.yazilar.Where(x => x.gorunurluk == true).OrderBy(x => x.sira).ToList();
                return View(model);
            }
        }

        /// <summary>
        /// baslik is only a URL segment and not a parameter, so any text there reaches the same
        /// post; /yazi/7/anything shows post 7.
        /// </summary>
        [Route("yazi/{id}/{baslik}")]
        public ActionResult YaziDetay(int id)
        {
            using (blogEntities db = new blogEntities())
            {
                // A hidden post gives 404 just like a missing one.
                var model = db.yazilar.Where(x => x.gorunurluk == true && x.id == id).FirstOrDefault();
                if (model == null)
                {
                    return HttpNotFound();
                }
                return View(model);
            }
        }

        [Route("store")]
        public ActionResult Store()
        {
            return View();
        }


        [Route("contact")]
        public ActionResult Contact()
        {
            return View();
        }
    }
}
