/*
 * Admin sign-in and sign-out with forms authentication. Alogin hashes the posted password with
 * Sifreleme.MD5Olustur and looks for a kullanicilar row whose user name and stored parola match
 * that hash. On a match it issues the auth cookie and redirects. Logout clears the cookie and
 * returns to the login page.
 */
using blogMVC.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace blogMVC.Areas.admin.Controllers
{
    public class LoginController : Controller
    {
        // GET: admin/Login
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Alogin(kullanicilar kullaniciFormu, string ReturnUrl)
        {

            if (!ModelState.IsValid)
            {
                return View("Index", kullaniciFormu);
            }

            var sifre = Sifreleme.MD5Olustur(kullaniciFormu.parola);
            using (blogEntities db = new blogEntities())
            {
                // parola is compared against the hex hash, so the table must hold MD5Olustur
                // output, not the plain password.
                var bilgiler = db.kullanicilar.Where(x => x.kullaniciAdi == kullaniciFormu.kullaniciAdi && x.parola == sifre).FirstOrDefault();
                if (bilgiler != null)
                {
                    // RememberMe decides whether the auth cookie persists past the browser
                    // session.
                    FormsAuthentication.SetAuthCookie(bilgiler.kullaniciAdi, kullaniciFormu.RememberMe);
                    // Only a local ReturnUrl is followed; any other value, including null, falls
                    // through to the Blog index.
                    if (Url.IsLocalUrl(ReturnUrl))
                    {
                        return Redirect(ReturnUrl);
                    }
                    return RedirectToAction("Index", "Blog");
                }
                ViewBag.Hata = "Wrong Username or Password !!!";
                // The login view is shown without a model, so the entered values are not shown
                // again.
                return View("Index");
            }

        }

        public ActionResult Logout()
        {
            FormsAuthentication.SignOut();
            return RedirectToAction("index");
        }
    }
}
