// The game's score and banner server's plain stand-in (the real one can't be had here). It listens
// on 127.0.0.1 at the port given as its argument (default 8090) and answers by path, whatever the
// host name, so the game reaches it through the http_proxy setting. The best scores live in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class ScoreServer
{
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
        WebApplication app = Start(port);
        System.Console.WriteLine("score server on 127.0.0.1:" + port);
        app.WaitForShutdown();
    }

    public static WebApplication Start(int port)
    {
        Dictionary<(string game, string episode), int> best = new Dictionary<(string, string), int>();
        WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:" + port);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        WebApplication app = builder.Build();

        // The best scores of episodes 1 to 4 of the game, as b1-b2-b3-b4.
        app.MapPost("/check_scores_new.php", async (HttpRequest request) =>
        {
            IFormCollection form = await request.ReadFormAsync();
            lock (best)
                return string.Join("-", Enumerable.Range(1, 4).Select(e => best.GetValueOrDefault((form["myform_hra"], e.ToString()))));
        });

        // Keeps the score as the episode's best when it is higher.
        app.MapPost("/save_score.php", async (HttpRequest request) =>
        {
            IFormCollection form = await request.ReadFormAsync();
            (string, string) key = (form["myform_hra"], form["myform_epizode"]);
            int score = int.Parse(form["myform_score"]);
            lock (best)
            {
                if (score <= best.GetValueOrDefault(key)) return "not a record";
                best[key] = score;
                return "saved";
            }
        });

        byte[] banner = File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, "banner.png"));
        app.MapGet("/banners/{name}.png", () => Results.Bytes(banner, "image/png"));
        app.Start();
        return app;
    }
}
