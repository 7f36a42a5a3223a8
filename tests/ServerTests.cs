using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs that reach the score server (J2, J3's download, J22's upload), through its stand-in on a
/// free port of 127.0.0.1 as the game's proxy.
/// </summary>
public class ServerTests : Play
{
    readonly IWebProxy proxy = HttpClient.DefaultProxy;
    readonly WebApplication server;
    readonly string address;

    public ServerTests()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server = ScoreServer.Start(port);
        address = "http://127.0.0.1:" + port;
        HttpClient.DefaultProxy = new WebProxy(address);
    }

    public override void Dispose()
    {
        HttpClient.DefaultProxy = proxy;
        server.StopAsync().Wait();
        base.Dispose();
    }

    /// <summary>J22's upload too: the record of a game over is the best that the next board shows.</summary>
    [Fact]
    public void J2_J22_TheBoardShowsTheUploadedBestForUnlockedEpisodes()
    {
        Level();
        Launch();
        Do("hit Lopta Brick4", "frames 40");
        for (int life = 0; life < 3; life++) Do("hit Death Lopta", "frames");

        File.WriteAllLines(PlayerPrefs.path, new[] { "UNLOCK=2", "SCORE_E2=30" });
        Restart();
        Do("frames 90", "click ButtonNew", "frames 140");

        string shown = Shown();
        Assert.Contains("label \"Best: 1\" at (275, 150, 300, 100)", shown);
        Assert.Contains("label \"You : 30\" at (577, 353, 300, 100)", shown);
        Assert.DoesNotContain("(275, 367, 300, 100)", shown);
    }

    [Fact]
    public void J3_DownloadedBannerReplacesTexBannerAndAFailureKeepsIt()
    {
        Do("frames");
        Texture texture = Find("Banner").renderer.material.mainTexture;
        Assert.Equal((256, 64, ""), (texture.width, texture.height, texture.name));

        server.StopAsync().Wait();
        Restart();
        Do("frames");
        Assert.Equal("TexBanner", Find("Banner").renderer.material.mainTexture.name);
    }
}
