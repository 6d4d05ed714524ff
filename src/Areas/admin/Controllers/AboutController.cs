/*
 * Admin pages for the single hakkimizda record. Index and HakkimizdaGuncelle load the first row of
 * the table into a view, and Kaydet writes a posted form back onto that same first row. Each
 * action opens and disposes its own blogEntities context. When a new image is posted, Kaydet saves
 * it under ~/Content/img before copying values, then redirects to Index with a TempData flag.
 */
using blogMVC.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using blogMVC.Controllers;
using System.IO;

namespace blogMVC.Areas.admin.Controllers
{
    [Authorize]
    public class AboutController : Controller
    {
        public ActionResult Index()
        {
            using (blogMVC.Models.blogEntities db = new Models.blogEntities())
            {
                // FirstOrDefault gives null when the table is empty, so in that case the view
                // receives a null model.
                var model = db.hakkimizda.FirstOrDefault();
                return View(model);
            }

        }


        public ActionResult HakkimizdaGuncelle()
        {
            using (blogMVC.Models.blogEntities db = new Models.blogEntities())
            {
                // First throws when the table has no row, unlike FirstOrDefault in Index.
                var model = db.hakkimizda.First();
                return View(model);
            }

        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Kaydet(hakkimizda GelenVeri)
        {
            using (blogMVC.Models.blogEntities db = new Models.blogEntities())
            {
                // The row to update is chosen by First, not by the id in the posted form.
                var model = db.hakkimizda.First();


                if (!ModelState.IsValid)
                {
                    return View("HakkimizdaGuncelle", GelenVeri);
                }
                if (GelenVeri.resimDosyasi != null)
                {
                    GelenVeri.resim = Seo.DosyaAdiDuzenle(GelenVeri.resimDosyasi.FileName);
                    // If a file with the normalised name already exists, a GUID and a dash are
                    // prefixed so the existing image is kept. For example, 'Ben Kimim.jpg' becomes
                    // 'Ben-Kimim.jpg', or 'guid-Ben-Kimim.jpg' when that name is taken.
                    if (System.IO.File.Exists(Server.MapPath("~/Content/img/" + GelenVeri.resim))) GelenVeri.resim = Guid.NewGuid() + "-" + GelenVeri.resim;
                    GelenVeri.resimDosyasi.SaveAs(Path.Combine(Server.MapPath("~/Content/img"), Path.GetFileName(GelenVeri.resim)));
                }

                // SetValues copies posted properties onto the tracked row by name. Without an
                // upload, resim keeps whatever value the form bound.
                db.Entry(model).CurrentValues.SetValues(GelenVeri);
                db.SaveChanges();
                // The view reads this flag after the redirect.
                TempData["hakkimizdaGuncelle"] = " ";
                return RedirectToAction("Index", "About");
            }

        }

        
    }
}
