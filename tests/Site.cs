/*
 * Starts the site once as a child process, waits until its home page answers, and gives tests
 * blocking Get and Post helpers that return status, body and the path reached after redirects. The
 * xunit collection fixture shares one instance across AdminTests and SiteTests, so they run one
 * after another against the same data; Dispose stops the server and deletes its copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

// Serves a copy of the built src folder with a fresh database through ./start.sh on port 8091.
public class Site : IDisposable
{
    /// <summary>
    /// Four levels up from the test output folder; this is the working directory, where src and
    /// start.sh are expected.
    /// </summary>
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "blogMVC-test");
    readonly Process process;

    public Site()
    {
        // Steps are chained with &&, so a failed build or copy ends the chain; exec makes the
        // server replace the bash process, so process.Id is the process Dispose kills.
        process = Process.Start(new ProcessStartInfo("bash", new[] { "-c",
            $"dotnet build src -nologo -v q && rm -rf {Dir} && cp -r src {Dir} && rm -f {Dir}/App_Data/blog.db && SITE={Dir} exec ./start.sh 8091" })
            { WorkingDirectory = Root });
        // Polls once a second and fails after 180 tries or as soon as the process has exited.
        for (var i = 0; Get("/").Status != HttpStatusCode.OK; i++)
        {
            Assert.True(i < 180 && !process.HasExited, "the site did not start");
            Thread.Sleep(1000);
        }
    }

    // A client passed in keeps its cookies from one call to the next, as a browser does.
    public (HttpStatusCode Status, string Body, string Path) Get(string path, HttpClient client = null) => Send(client ?? new(), path, null);

    public (HttpStatusCode Status, string Body, string Path) Post(HttpClient client, string path, HttpContent form) => Send(client, path, form);

    (HttpStatusCode Status, string Body, string Path) Send(HttpClient client, string path, HttpContent form)
    {
        // Connection errors surface as AggregateException from .Result and come back as (0, null,
        // null), which is what the startup loop sees before the server listens.
        try
        {
            var url = "http://127.0.0.1:8091" + path;
            var response = (form == null ? client.GetAsync(url) : client.PostAsync(url, form)).Result;
            // HttpClient follows redirects, so RequestUri holds the final address, which the tests
            // compare against.
            return (response.StatusCode, response.Content.ReadAsStringAsync().Result, response.RequestMessage.RequestUri.PathAndQuery);
        }
        catch (AggregateException) { return (0, null, null); }
    }

    public void Dispose()
    {
        Process.Start("kill", $"{process.Id}").WaitForExit();
        process.WaitForExit();
        Directory.Delete(Dir, true);
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

[Collection("site")]
public class SiteTests(Site site)
{
    [Fact]
    public void Anasayfa_gorunur_satirlari_sirasiyla_gosterir()
    {
        var (status, body, _) = site.Get("/");
        Assert.Equal(HttpStatusCode.OK, status);
        Assert.Contains("<a href=\"/contact\">", body);
        // The Contains check is needed because a missing text gives IndexOf -1, which would pass
        // the order comparison.
        Assert.True(body.IndexOf("Kişisel blog") < body.IndexOf("Son yazılar") && body.Contains("Kişisel blog"));
        Assert.DoesNotContain("Gizli", body);
    }

    [Fact]
    public void Hakkimizda_metnini_HTML_olarak_gosterir() =>
        Assert.Contains("<p>Bu blog <strong>yazılım</strong>", site.Get("/about").Body);

    [Fact]
    public void Blog_gorunur_yaziya_baglanir_gizli_ve_olmayan_yazi_404()
    {
        var body = site.Get("/blog").Body;
        Assert.Contains("<a href=\"/yazi/1/Ilk-Yazi\">İlk Yazı</a>", body);
        Assert.DoesNotContain("/yazi/2/", body);
        Assert.Contains("<p>İlk yazının <em>metni</em>.</p>", site.Get("/yazi/1/Ilk-Yazi").Body);
        Assert.Equal(HttpStatusCode.NotFound, site.Get("/yazi/2/Taslak-Yazi").Status);
        Assert.Equal(HttpStatusCode.NotFound, site.Get("/yazi/99/Yok").Status);
    }

    [Fact]
    public void Magaza_ve_Iletisim_basliklarini_gosterir()
    {
        Assert.Contains("<h1>Mağaza</h1>", site.Get("/store").Body);
        Assert.Contains("<h1>İletişim</h1>", site.Get("/contact").Body);
    }

    [Fact]
    public void Bilinmeyen_adres_NotFound_sayfasina_gider()
    {
        var (_, body, path) = site.Get("/nothing/here");
        Assert.StartsWith("/Error/NotFound", path);
        Assert.Contains("<h1>Sayfa bulunamadı</h1>", body);
    }
}
