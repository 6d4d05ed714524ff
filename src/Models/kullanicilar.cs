/*
 * Admin user record, which the login form also binds directly.
 */
namespace blogMVC.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class kullanicilar
    {
        public int id { get; set; }
        [Required(ErrorMessage = "Bu alan boş bırakılamaz!")]
        public string kullaniciAdi { get; set; }

        [Required(ErrorMessage = "Bu alan boş bırakılamaz!")]
        public string parola { get; set; }
        public Nullable<sbyte> yetki { get; set; }

        /// <summary>
        /// Login reads RememberMe to decide whether the auth cookie persists.
        /// </summary>
        public virtual bool RememberMe { get; set; }

    }
}
