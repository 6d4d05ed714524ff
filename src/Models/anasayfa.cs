/*
 * Entity for rows on the public home page, which DefaultController.Index filters on gorunurluk and
 * sorts by sira.
 */
namespace blogMVC.Models
{
    using System;
    
    public class anasayfa
    {
        public int id { get; set; }
        public string baslik { get; set; }
        public string altBaslik { get; set; }
        public string resim { get; set; }
        public string yazi { get; set; }
        public Nullable<bool> gorunurluk { get; set; }
        public Nullable<int> sira { get; set; }
    }
}
