/*
 * Drives the admin area of the running site over HTTP as a browser would: tests log in through the
 * login form, pull hidden tokens, ids and form targets out of the returned HTML with regular
 * expressions, and post them back with their own fields. The page fetch and the post must use the
 * same HttpClient, because its cookies carry the login and the antiforgery cookie that the token
 * is checked against. Records added or changed here stay in the shared site for later tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class AdminTests(Site site)
{
    /// <summary>
    /// Matches only markup written with name, type and value in that order; when nothing matches,
    /// the empty group value is returned, so a missing field is posted as an empty string.
    /// </summary>
    static string Deger(string sayfa, string ad) => Regex.Match(sayfa, $"name=\"{ad}\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;

    /// <summary>
    /// The action attribute is HTML-encoded, so an ampersand in its query string arrives as
    /// &amp;amp; and must be decoded before use as a URL.
    /// </summary>
    static string Hedef(string sayfa) => WebUtility.HtmlDecode(Regex.Match(sayfa, "<form action=\"([^\"]*)\"").Groups[1].Value);

    (HttpStatusCode Status, string Body, string Path) Giris(HttpClient c, string kullaniciAdi, string parola, string adres = "/admin/Login")
    {
        var sayfa = site.Get(adres, c).Body;
        return site.Post(c, Hedef(sayfa), new FormUrlEncodedContent(new[] { KeyValuePair.Create("__RequestVerificationToken", Deger(sayfa, "__RequestVerificationToken")),
            KeyValuePair.Create("kullaniciAdi", kullaniciAdi), KeyValuePair.Create("parola", parola) }));
    }

    HttpClient Admin()
    {
        var c = new HttpClient();
        // The result is ignored, so a failed login only shows up later, when admin pages redirect
        // to the login page.
        Giris(c, "admin", "admin123");
        return c;
    }

    // Posts the form of the page as a browser would: its hidden token, id and resim, the given fields and an optional image file.
    (HttpStatusCode Status, string Body, string Path) Gonder(HttpClient c, string sayfa, string dosya, params string[] alanlar)
    {
        var form = new MultipartFormDataContent { { new StringContent(Deger(sayfa, "__RequestVerificationToken")), "__RequestVerificationToken" }, { new StringContent(Deger(sayfa, "id")), "id" }, { new StringContent(Deger(sayfa, "resim")), "resim" } };
        for (var i = 0; i < alanlar.Length; i += 2) form.Add(new StringContent(alanlar[i + 1]), alanlar[i]);
        if (dosya != null) form.Add(new ByteArrayContent(new byte[] { 1, 2, 3 }), "resimDosyasi", dosya);
        return site.Post(c, Hedef(sayfa), form);
    }

    (HttpStatusCode Status, string Body, string Path) Yazi(HttpClient c, string sayfa, string baslik, string dosya = null, string gorunurluk = "true") =>
        Gonder(c, sayfa, dosya, "baslik", baslik, "altBaslik", "Alt", "yazi", "<p>Metin <b>kalın</b></p>", "gorunurluk", gorunurluk, "sira", "5");

    [Fact]
    public void Giris_bos_alan_yanlis_parola_ve_ReturnUrl()
    {
        var c = new HttpClient();
        var adres = site.Get("/admin/About", c).Path;
        // With no login, an admin page redirects to the login page, and the followed Path keeps
        // the lowercase-escaped ReturnUrl.
        Assert.Equal("/admin/Login?ReturnUrl=%2fadmin%2fAbout", adres);
        Assert.Contains("Bu alan boş bırakılamaz!", Giris(c, "", "admin123", adres).Body);
        Assert.Contains("Wrong Username or Password !!!", Giris(c, "admin", "yanlis", adres).Body);
        Assert.Equal("/admin/About", Giris(c, "admin", "admin123", adres).Path);
        Assert.Equal("/admin/Blog", Giris(new HttpClient(), "admin", "admin123").Path);
        // An absolute ReturnUrl pointing to another host is not followed; the login lands on the
        // post list, as it does with no ReturnUrl.
        Assert.Equal("/admin/Blog", Giris(new HttpClient(), "admin", "admin123", "/admin/Login?ReturnUrl=http%3a%2f%2fexample.invalid%2f").Path);
    }

    [Fact]
    public void Cikis_sonrasi_yazilar_girise_yollar()
    {
        var c = Admin();
        site.Get("/admin/Login/Logout", c);
        Assert.StartsWith("/admin/Login?ReturnUrl=", site.Get("/admin/Blog", c).Path);
    }

    [Fact]
    public void Yeni_yazi_resimle_eklenir_resimsiz_uyari_verir()
    {
        var c = Admin();
        var sayfa = site.Get("/admin/Blog/Yeni", c).Body;
        // WebUtility.HtmlEncode writes the Turkish letters as entities, matching how the page
        // renders the warning.
        Assert.Contains(WebUtility.HtmlEncode("Lütfen Resim Yükleyin"), Yazi(c, sayfa, "Resimsiz Yazi").Body);
        // Removing "__Request" renames the token input, so Deger finds nothing and the post
        // carries an empty token; the title must then not appear.
        Assert.DoesNotContain("Sahte Yazi", Yazi(c, sayfa.Replace("__Request", ""), "Sahte Yazi", "sahte.png").Body);
        Assert.Contains("Yeni Deneme Yazisi", Yazi(c, sayfa, "Yeni Deneme Yazisi", "Yeni Resim.png").Body);
        Assert.Contains("Yeni Deneme Yazisi", site.Get("/blog").Body);
        // The space in the uploaded name becomes a hyphen in the saved file name.
        Assert.True(File.Exists(Path.Combine(site.Dir, "Content/img/Yeni-Resim.png")));
    }

    [Fact]
    public void Guncelleme_resimsiz_basligi_degistirir_resmi_korur()
    {
        var c = Admin();
        Assert.Contains("Gizli Taslak", Yazi(c, site.Get("/admin/Blog/Guncelle/2", c).Body, "Gizli Taslak", null, "false").Body);
        // Posting without a file keeps the stored image name, bos.png, in the hidden resim field.
        Assert.Equal("bos.png", Deger(site.Get("/admin/Blog/Guncelle/2", c).Body, "resim"));
    }

    [Fact]
    public void Sil_yaziyi_kaldirir_olmayan_id_404()
    {
        var c = Admin();
        var liste = Yazi(c, site.Get("/admin/Blog/Yeni", c).Body, "Silinecek Yazi", "sil.png").Body;
        // Singleline lets .*? cross line breaks in the table, and the lazy match takes the first
        // Sil/ link after the title.
        var id = Regex.Match(liste, @"Silinecek Yazi</td>.*?Sil/(\d+)", RegexOptions.Singleline).Groups[1].Value;
        // Neither a GET nor a POST without a token removes the post, as the next check shows.
        site.Get("/admin/Blog/Sil/" + id, c);
        site.Post(c, "/admin/Blog/Sil/" + id, new StringContent(""));
        Assert.Contains("Silinecek Yazi", site.Get("/admin/Blog", c).Body);
        var form = new[] { KeyValuePair.Create("__RequestVerificationToken", Deger(liste, "__RequestVerificationToken")) };
        Assert.DoesNotContain("Silinecek Yazi", site.Post(c, "/admin/Blog/Sil/" + id, new FormUrlEncodedContent(form)).Body);
        // A second delete of the same id, and its edit page, both return 404 once the row is gone.
        Assert.Equal(HttpStatusCode.NotFound, site.Post(c, "/admin/Blog/Sil/" + id, new FormUrlEncodedContent(form)).Status);
        Assert.Equal(HttpStatusCode.NotFound, site.Get("/admin/Blog/Guncelle/" + id, c).Status);
    }

    [Fact]
    public void Hakkimizda_guncellemesi_sitede_gorunur()
    {
        var c = Admin();
        var sayfa = site.Get("/admin/About/HakkimizdaGuncelle", c).Body;
        var alanlar = new[] { "tanitimBaslik", "Yeni Tanitim", "tanitimAltBaslik", "Biz kimiz", "tanitimYazisi", "<p>Bu blog <strong>yazılım</strong> üzerine.</p>" };
        Assert.DoesNotContain("Hakkımızda güncellendi", Gonder(c, sayfa.Replace("__Request", ""), null, alanlar).Body);
        Assert.Contains("Hakkımızda güncellendi", Gonder(c, sayfa, null, alanlar).Body);
        Assert.Contains("<h1>Yeni Tanitim</h1>", site.Get("/about").Body);
    }
}
