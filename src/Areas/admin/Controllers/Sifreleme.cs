/*
 * Turns a string into the 32-character lowercase hex form of its MD5 hash, which the login
 * compares with stored passwords.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace blogMVC.Areas.admin.Controllers
{
    public class Sifreleme
    {
        public static string MD5Olustur(string text)
        {
           
            MD5 md5 = new MD5CryptoServiceProvider();
            // ASCII encoding turns every non-ASCII character into '?' before hashing.
            md5.ComputeHash(ASCIIEncoding.ASCII.GetBytes(text));
            byte[] result = md5.Hash;
            StringBuilder build = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                // x2 writes each of the 16 hash bytes as two lowercase hex digits; for example,
                // byte 10 becomes '0a'.
                build.Append(result[i].ToString("x2"));
            }
            return build.ToString();
        }
    }
}
