/*
 * Entity for the about content that is edited in the admin area and shown on the public About
 * page.
 */
namespace blogMVC.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.Web;
    using System.Web.Mvc;

    public class hakkimizda
    {
        public int id { get; set; }
        public string resim { get; set; }

        /// <summary>
        /// Holds the uploaded file during model binding; the controller stores the saved file name
        /// in resim.
        /// </summary>
        public virtual HttpPostedFileBase resimDosyasi { get; set; }

        [Required]
        [Display(Name = "Başlık")]
        public string tanitimBaslik { get; set; }

        [Required]
        [Display(Name = "AltBaşlık")]
        public string tanitimAltBaslik { get; set; }

        /// <summary>
        /// AllowHtml lets markup in this field pass request validation. The value provider in
        /// Global.asax reads such fields from unvalidated form data.
        /// </summary>
        [Required]
        [Display(Name = "Yazı")]
        [AllowHtml]
        public string tanitimYazisi { get; set; }
    }
}
