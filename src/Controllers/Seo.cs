/*
 * Builds URL- and file-safe slugs from text. DosyaAdiDuzenle splits a file name into name and
 * extension, slugs the name with AdresDuzenle, and reattaches the extension unchanged.
 * AdresDuzenle truncates the text, maps listed letters to ASCII and drops quotes. It then turns
 * every other character outside letters, digits, underscore and hyphen into a hyphen, and
 * collapses and trims hyphens.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace blogMVC.Controllers
{
    public class Seo
    {
        public static string DosyaAdiDuzenle(string dosyaAdi)
        {
            var ad = Path.GetFileNameWithoutExtension(dosyaAdi);
            var uzanti = Path.GetExtension(dosyaAdi);
            return AdresDuzenle(ad) + uzanti;
        }

        public static string AdresDuzenle(object a)
        {
            // A null argument throws here; an empty string returns empty.
            string i = a.ToString();

            if (string.IsNullOrEmpty(i)) return "";
            // Truncation comes before replacement, so the result is never longer than 80
            // characters.
            if (i.Length > 80) i = i.Substring(0, 80);

            i = i.Replace("ş", "s").Replace("Ş", "S");
            i = i.Replace("ğ", "g").Replace("Ğ", "G");
            i = i.Replace("İ", "I").Replace("ı", "i");
            i = i.Replace("ç", "c").Replace("Ç", "C");
            i = i.Replace("ö", "o").Replace("Ö", "O");
            i = i.Replace("ü", "u").Replace("Ü", "U");
            i = i.Replace("'", "");
            i = i.Replace("\"", "");

            Regex rgx = new Regex("[^a-zA-Z0-9_-]");
            // Example: "Çay & Kahve!" becomes "Cay---Kahve-" here, "Cay-Kahve-" after the loop
            // below, and "Cay-Kahve" after trimming.
            i = rgx.Replace(i, "-");

            if (!string.IsNullOrEmpty(i))
            {
                while (i.IndexOf("--") > -1)
                    i = i.Replace("--", "-");
            }

            // Removing one hyphen at each end is enough, since runs were already collapsed to
            // single hyphens.
            if (i.StartsWith("-")) i = i.Substring(1);

            if (i.EndsWith("-")) i = i.Substring(0, i.Length - 1);

            return (i);
        }
    }
}
