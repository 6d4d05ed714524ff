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
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    readonly string dir = Path.Combine(Path.GetTempPath(), "blogMVC-test");
    readonly Process process;

    public Site()
    {
        process = Process.Start(new ProcessStartInfo("bash", new[] { "-c",
            $"dotnet build src -nologo -v q && rm -rf {dir} && cp -r src {dir} && rm -f {dir}/App_Data/blog.db && SITE={dir} exec ./start.sh 8091" })
            { WorkingDirectory = Root });
        for (var i = 0; Get("/").Status != HttpStatusCode.OK; i++)
        {
            Assert.True(i < 180 && !process.HasExited, "the site did not start");
            Thread.Sleep(1000);
        }
    }

    public (HttpStatusCode Status, string Body, string Path) Get(string path)
    {
        try
        {
            var response = new HttpClient().GetAsync("http://127.0.0.1:8091" + path).Result;
            return (response.StatusCode, response.Content.ReadAsStringAsync().Result, response.RequestMessage.RequestUri.PathAndQuery);
        }
        catch (AggregateException) { return (0, null, null); }
    }

    public void Dispose()
    {
        Process.Start("kill", $"{process.Id}").WaitForExit();
        process.WaitForExit();
        Directory.Delete(dir, true);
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
        Assert.True(body.IndexOf("Kişisel blog") < body.IndexOf("Son yazılar") && body.Contains("Kişisel blog"));
        Assert.DoesNotContain("Gizli", body);
    }

    [Fact]
    public void Bilinmeyen_adres_NotFound_sayfasina_gider()
    {
        var (_, body, path) = site.Get("/nothing/here");
        Assert.StartsWith("/Error/NotFound", path);
        Assert.Contains("<h1>Sayfa bulunamadı</h1>", body);
    }
}
