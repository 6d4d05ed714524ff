/*
 * Admin create, edit and delete for yazilar rows. Index lists every row, Yeni and Guncelle fill
 * the shared YaziForm view with a blank or loaded entity, Kaydet handles both insert and update
 * from that form, and Sil deletes by id. Kaydet tells insert from update by the posted id, where 0
 * means a new row. Uploaded images are renamed through Seo.DosyaAdiDuzenle and saved under
 * ~/Content/img, with a GUID prefix when the name is taken. Successful writes redirect to Index
 * with a TempData message.
 */
using blogMVC.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using blogMVC.Controllers;
using System.IO;

namespace blogMVC.Areas.admin.Controllers
{
    [Authorize]
    public class BlogController : Controller
    {
        // GET: admin/Blog
        public ActionResult Index()
        {
            using (blogMVC.Models.blogEntities db = new Models.blogEntities())
            {
                var yazilar = db.yazilar.ToList();
                return View(yazilar);
            }
        }

        public ActionResult Yeni()
        {
            // A fresh yazilar has id 0, which makes Kaydet treat the posted form as an insert.
            yazilar y = new yazilar();
            return View("YaziForm", y);
        }

        public ActionResult Guncelle(int id)
        {
            using (blogMVC.Models.blogEntities db = new Models.blogEntities())
            {
               // Find looks the row up by primary key; a missing id returns 404 instead of an
               // empty form.
               var model = db.yazilar.Find(id);
                if (model == null)
                {
                    return HttpNotFound();
                }
                return View("YaziForm", model);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Kaydet(yazilar gelenYazi)
        {
            // Validation runs before any database work, and a failure redisplays the form with the
            // posted values.
            if (!ModelState.IsValid)
            {
                return View("YaziForm", gelenYazi);
            }

            using (blogMVC.Models.blogEntities db = new Models.blogEntities())
            {
                #region YaziEkleme
                if (gelenYazi.id == 0)
                {
                    // A new post must have an image. Without one, the form comes back with
                    // ViewBag.HataResim set and nothing is saved.
                    if (gelenYazi.resimDosyasi == null)
                    {
                        ViewBag.HataResim = "Lütfen Resim Yükleyin";
                        return View("YaziForm", gelenYazi);
                    }
                    string FileName = Seo.DosyaAdiDuzenle(gelenYazi.resimDosyasi.FileName);
                    if (System.IO.File.Exists(Server.MapPath("~/Content/img/" + FileName))) FileName = Guid.NewGuid() + "-" + FileName;
                    gelenYazi.resim = FileName;
                    // Add only marks the entity as added. The INSERT runs at the SaveChanges
                    // below, after the image has already been written to disk.
                    db.yazilar.Add(gelenYazi);
                    gelenYazi.resimDosyasi.SaveAs(Path.Combine(Server.MapPath("~/Content/img"), Path.GetFileName(gelenYazi.resim)));
                    TempData["yazi"] = "Yazı Başarıyla Eklendi";
                }
                #endregion

                #region YaziDüzenle
                else
                {
                    var model = db.yazilar.Find(gelenYazi.id);
                    if (model == null)
                    {
                        return HttpNotFound();
                    }
                    // On edit, the image is replaced only when a file is posted; otherwise resim
                    // keeps whatever the form bound.
                    if (gelenYazi.resimDosyasi != null)
                    {
                        string yeniResim = Seo.DosyaAdiDuzenle(gelenYazi.resimDosyasi.FileName);
                        if (System.IO.File.Exists(Server.MapPath("~/Content/img/" + yeniResim))) yeniResim = Guid.NewGuid() + "-" + yeniResim;
                        gelenYazi.resim = yeniResim;
                        gelenYazi.resimDosyasi.SaveAs(Path.Combine(Server.MapPath("~/Content/img"), Path.GetFileName(gelenYazi.resim)));
                    }

                    // The update is written by the shared SaveChanges after the region.
                    db.Entry(model).CurrentValues.SetValues(gelenYazi);
                    TempData["yazi"] = "Yazı Başarıyla Eklendi";
                }
                #endregion
                // One SaveChanges commits either the insert or the update.
                db.SaveChanges();
                return RedirectToAction("index");
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Sil(int id)
        {
            using (blogMVC.Models.blogEntities db = new Models.blogEntities())
            {
                var model = db.yazilar.Find(id);
                if(model == null)
                {
                    return HttpNotFound();
                }
                // Remove marks the row as deleted, and SaveChanges issues the DELETE.
                db.yazilar.Remove(model);
                db.SaveChanges();
                TempData["yazi"] = "Yazı başarılı bir şekilde silindi";
                return RedirectToAction("index");
            }
        }
    }
}
