// Stand-in for the game's web server (dratavan.example): the more-apps list and the apps' icons, on
// 127.0.0.1. Settings: --urls (its default in appsettings.json) and --apps, the list file (apps.txt beside it).
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

public class AdServer
{
    public static void Main(string[] args)
    {
        Build(args).Run();
    }

    public static WebApplication Build(string[] args)
    {
        string here = AppContext.BaseDirectory;
        WebApplication app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = here }).Build();
        string apps = Path.Combine(here, app.Configuration["apps"] ?? "apps.txt");

        //One app a line, name|description|icon|url, answered joined with '|'
        app.MapPost("/in_app_ad.php", (HttpRequest request) =>
        {
            Console.WriteLine("AdServer. platform " + request.Form["platform"] + ", language " + request.Form["language"]);
            return string.Join("|", File.ReadAllLines(apps).Where(line => line.Trim() != ""));
        });
        app.MapGet("/icons/{name}", (string name) =>
        {
            string icon = Path.Combine(here, "icons", name);
            return File.Exists(icon) ? Results.File(icon, "image/png") : Results.NotFound();
        });
        return app;
    }
}
