/*
 * Tests the helpers directly, without the running site: slugs built from titles with Turkish
 * letters, punctuation and runs of spaces, the 80-character cut, file-name cleanup that keeps the
 * extension, and lowercase hex MD5.
 */
using blogMVC.Areas.admin.Controllers;
using blogMVC.Controllers;
using Xunit;

public class KuralTestleri
{
    [Theory]
    [InlineData("Şişli Ağaç İğne Ölçü Üzüm", "Sisli-Agac-Igne-Olcu-Uzum")]
    [InlineData("  Merhaba,   dünya!?  ", "Merhaba-dunya")]
    [InlineData("Ali'nin \"kitabı\" - 2. baskı", "Alinin-kitabi-2-baski")]
    public void AdresDuzenle_harfleri_dondurur_ve_tireleri_tekler(string baslik, string adres)
    {
        Assert.Equal(adres, Seo.AdresDuzenle(baslik));
    }

    [Fact]
    public void AdresDuzenle_80_karakterde_keser()
    {
        // A 100-letter title with no separators is cut to its first 80 letters.
        Assert.Equal(new string('a', 80), Seo.AdresDuzenle(new string('a', 100)));
    }

    [Fact]
    public void DosyaAdiDuzenle_uzantiyi_korur()
    {
        Assert.Equal("Yaz-Tatili-Goruntu.JPG", Seo.DosyaAdiDuzenle("Yaz Tatili (Görüntü).JPG"));
    }

    [Fact]
    public void MD5Olustur_kucuk_harfli_hex_verir()
    {
        Assert.Equal("0192023a7bbd73250516f069df18b500", Sifreleme.MD5Olustur("admin123"));
    }
}
