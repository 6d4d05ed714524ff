/*
 * Entity for blog posts, used both as the admin form model and for public listing.
 */
namespace blogMVC.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.UI.WebControls;

    public class yazilar
    {
        public int id { get; set; }

        [Required]
        [Display(Name = "Başlık")]
        public string baslik { get; set; }

        [Required]
        [Display(Name = "Alt Başlık")]
        public string altBaslik { get; set; }
        public string resim { get; set; }

        public virtual HttpPostedFileBase resimDosyasi { get; set; }

        [Required]
        [Display(Name = "Yazı")]
        [AllowHtml]
        public string yazi { get; set; }
        /// <summary>
        /// A post with false here is left out of the public Blog and YaziDetay pages.
        /// </summary>
        public bool gorunurluk { get; set; }

        /// <summary>
        /// sira is nullable, but Required makes the form supply it anyway.
        /// </summary>
        [Required]
        [Display(Name = "Sıra")]
        public Nullable<int> sira { get; set; }

    }
}
