using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host afresh, with the scripts' static fields back at their first values,
/// PlayerPrefs in a file of the test's own and what the game prints kept in log.
/// </summary>
public abstract class Play : IDisposable
{
    static readonly List<(FieldInfo field, object value)> statics = typeof(Main).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();
    static readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        Console.SetOut(log);
        Restart();
    }

    public virtual void Dispose()
    {
        Console.SetOut(console);
        File.Delete(PlayerPrefs.path);
    }

    /// <summary>A second start of the game, as a new run would begin it.</summary>
    protected static void Restart()
    {
        foreach (var (field, value) in statics) field.SetValue(null, value);
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Do(command);
    }

    protected string Shown()
    {
        log.GetStringBuilder().Clear();
        Do("show");
        return log.ToString();
    }

    /// <summary>From the menu as it starts: New, then the episode's button, until its first level runs.</summary>
    protected static void Level(int episode = 1) =>
        Do("frames 90", "click ButtonNew", "frames 140", "click ButtonEpisode" + episode, "frames 45");

    protected static void Launch() => Do("key Jump", "frames");

    /// <summary>Breaks the brick that holds a power-up of that type and lets the power-up out.</summary>
    protected static GameObject PowerUp(int type)
    {
        Do("hit Lopta Power" + type, "frames 5");
        return GameObject.FindGameObjectWithTag(type < 10 ? "TypPowerUp" + type : "TypPowerUpx1");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static GameObject Ball => GameObject.FindGameObjectWithTag("Lopta");

    protected static bool Shows(string name) => Find(name).renderer.enabled;

    protected static float Picture(string name) => Find(name).renderer.material.mainTextureOffset.y;
}
