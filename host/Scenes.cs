// Builds each scene in code, as shared/scenes.md lists it, with blank placeholder materials,
// textures, clips and skins. The camera sits at z -110 looking along +z; planes are turned 180°
// about y where a script moves them along their own x.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Build order: menu1 is index 0, then E1_level1 to E1_level10, E2_level1 and so on up to
    /// E4_level10 take indexes 1 to 40, and gameover is 41, so E2_level1 is index 11; Engine.Load
    /// records this index and LoadLevel(int) reads a name back from it.
    /// </summary>
    public static readonly string[] names = new[] { "menu1" }
        .Concat(from e in Enumerable.Range(1, 4) from l in Enumerable.Range(1, 10) select "E" + e + "_level" + l)
        .Append("gameover").ToArray();

    public static void Build(string name)
    {
        // Every name other than menu1 and gameover, even one not in names, builds the same level
        // layout.
        if (name == "menu1") Menu();
        else if (name == "gameover") GameOver();
        else Level();
    }

    static GameObject Obj(string name, float x, float y, float z, float w, float h)
    {
        GameObject go = Empty(name, x, y, z, w, h);
        // Each drawn object gets its own material named after it, which is the name that Host's
        // show command prints.
        go.AddComponent<Renderer>().material = new Material { name = name };
        return go;
    }

    static GameObject Empty(string name, float x, float y, float z, float w, float h)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        // Width and height become the x and y scale, which Physics.Raycast also uses as the
        // clickable box; z scale stays 1.
        go.transform.localScale = new Vector3(w, h, 1);
        return go;
    }

    static GameObject Button(string name, float x, float y, float z, float w, float h)
    {
        GameObject go = Obj(name, x, y, z, w, h);
        // The collider is what lets Host's click and hit commands and Physics.Raycast reach the
        // object.
        go.AddComponent<Collider>();
        return go;
    }

    /// <summary>
    /// Clips(2) gives two clips, named blip1 and blip2.
    /// </summary>
    static AudioClip[] Clips(int n) => Enumerable.Range(1, n).Select(i => new AudioClip { name = "blip" + i }).ToArray();

    static GUISkin Skin(string name) => new GUISkin { name = name };

    static Texture2D Texture(string name) => new Texture2D(64, 64) { name = name };

    static void Camera()
    {
        // The MainCamera tag is what Camera.main looks up.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -110);
        camera.AddComponent<Camera>();
    }

    /// <summary>Takes a prefab and its children out of the scene; scripts copy it in.</summary>
    static GameObject Prefab(GameObject go)
    {
        // The object stays alive for the scripts that hold it, but once out of Engine.scene its
        // behaviours get no Start or other messages and show skips it; children are found by
        // parent, so they must be parented before this call, as Fire is under Ball.
        Engine.scene.Remove(go);
        foreach (GameObject child in Engine.scene.Where(o => o.transform.parent == go.transform).ToList()) Prefab(child);
        return go;
    }

    /// <summary>Slides in from 20 units right of its place (Posun moves a turned plane toward a lower Endx).</summary>
    static Posun Slide(GameObject go, bool moveOnStart)
    {
        go.transform.rotation = Quaternion.Euler(0, 180, 0);
        Posun posun = go.AddComponent<Posun>();
        posun.XAxeMove = true;
        posun.Endx = go.transform.position.x;
        // For ButtonNew at x 0 this gives Endx 0 and Startx 20.
        posun.Startx = posun.Endx + 20;
        posun.MoveOnStart = moveOnStart;
        posun.blipAudio = Clips(2);
        return posun;
    }

    static AnimButton Animated(GameObject go, int switchType)
    {
        AnimButton button = go.AddComponent<AnimButton>();
        // SwitchType 0 makes a plain button; 1 to 3 make a switch.
        button.switchik = switchType != 0;
        button.SwitchType = switchType;
        button.blipAudio = Clips(1);
        // The texture shows one half of its height, starting at 0.5; because the scale is no
        // longer 1, show prints the offset.
        go.renderer.material.mainTextureOffset = new Vector2(0, 0.5f);
        go.renderer.material.mainTextureScale = new Vector2(1, 0.5f);
        return button;
    }

    static void Menu()
    {
        Camera();
        GameObject camera = GameObject.Find("Main Camera");
        Main main = camera.AddComponent<Main>();
        main.scoreboardSkin = Skin("scoreboardSkin");
        main.TexBanner = Texture("TexBanner");
        camera.AddComponent<AudioSource>();

        GameObject start = Button("ButtonNew", 0, 2, 0, 6, 1.5f);
        start.AddComponent<MenuStart>();
        Animated(start, 0);
        Slide(start, true);
        GameObject quit = Button("ButtonQuit", 0, -0.5f, 0, 6, 1.5f);
        quit.AddComponent<MenuQuit>();
        Animated(quit, 0);
        Slide(quit, true);
        string[] switches = { "ButtonSound", "ButtonAcc", "ButtonTouch" };
        for (int i = 0; i < 3; i++)
        {
            // ButtonSound, ButtonAcc and ButtonTouch sit at x -4, 0 and 4 with SwitchType 1, 2 and
            // 3.
            GameObject button = Button(switches[i], -4 + 4 * i, -3.5f, 0, 3, 2);
            Animated(button, i + 1);
            Slide(button, true);
        }
        Slide(Obj("Menu_Nazov", 0, 6, 0, 14, 3), true);
        Slide(Obj("Menu_Spodok", 0, -6.5f, 0, 14, 1.5f), true);

        for (int n = 1; n <= 4; n++)
        {
            // Episodes 1 and 2 sit on the top row at x -5 and 5, and episodes 3 and 4 below them
            // at y -1.
            GameObject episode = Button("ButtonEpisode" + n, n % 2 == 1 ? -5 : 5, n <= 2 ? 4 : -1, 0, 7, 4);
            EpizodeStart epizode = episode.AddComponent<EpizodeStart>();
            epizode.EpizodeNum = n;
            // Only episode 1 skips the unlock check; episodes 2 to 4 start on a material named
            // locked plus their number.
            epizode.use_unlock = n > 1;
            epizode.unlockmaterial = new Material { name = "unlocked" + n };
            if (n > 1) episode.renderer.material.name = "locked" + n;
            // The episode buttons and Back are set up not to move on start, unlike the main menu
            // items above.
            Slide(episode, false);
        }
        GameObject back = Button("ButtonBack", 9, -6, 0, 4, 1.5f);
        back.AddComponent<MenuBack>();
        Slide(back, false);

        Button("Banner", 0, -9, 0, 12, 1.5f).AddComponent<BannerClick>();
    }

    static void Level()
    {
        Camera();
        GameObject.Find("Main Camera").AddComponent<Shake>();

        // These templates leave the scene at once, so their scripts stay idle until another script
        // copies them in.
        GameObject text = Prefab(Obj("Caption", 0, 0, 0, 1, 1));
        text.AddComponent<TextUp>();
        GameObject power = Prefab(Button("PowerUp", 0, 0, 0, 1, 1));
        power.AddComponent<Rigidbody>();
        PowerupSkript powerup = power.AddComponent<PowerupSkript>();
        powerup.textPrefab = text;
        powerup.blipAudio = Clips(1);
        GameObject blast = Prefab(Obj("Explosion", 0, 0, -1, 2, 2));
        blast.AddComponent<AudioSource>();
        blast.AddComponent<Anim>().blaster = true;
        GameObject bonus = Prefab(new GameObject("ScoreUp"));
        scoreUp label = bonus.AddComponent<scoreUp>();
        label.customSkin1 = Skin("customSkin1");
        label.customSkin2 = Skin("customSkin2");
        label.customSkin3 = Skin("customSkin3");

        GameObject ball = Button("Ball", 0, 0, 0, 0.7f, 0.7f);
        ball.tag = "Lopta";
        // The ball is kinematic, so show prints no velocity for it and AddForce leaves its
        // velocity unchanged.
        ball.AddComponent<Rigidbody>().isKinematic = true;
        for (int i = 0; i < 3; i++) ball.AddComponent<AudioSource>();
        ball.AddComponent<GulickaSkript>();
        GameObject fire = Obj("Fire", 0, 0, 0, 1, 1);
        fire.transform.parent = ball.transform;
        fire.renderer.enabled = false;
        fire.AddComponent<ParticleSkript>();
        // Removed only now, after Fire has been parented, so Fire leaves the scene along with the
        // ball.
        Prefab(ball);

        GameObject paddle = Button("Padlicka", 0, -7.5f, 0, 5, 0.6f);
        paddle.transform.rotation = Quaternion.Euler(0, 180, 0);
        paddle.AddComponent<AudioSource>();
        PadSkript pad = paddle.AddComponent<PadSkript>();
        pad.ballPrefab = ball;
        pad.blipAudio = Clips(2);
        // Entry 0 is the paddle's own material object and entry 1 is a separate one named
        // PadlickaMagnet.
        pad.materialsToBeChanged = new[] { paddle.renderer.material, new Material { name = "PadlickaMagnet" } };
        pad.scoreboardSkin = Skin("scoreboardSkin");
        pad.scoreboardSkin2 = Skin("scoreboardSkin2");
        pad.texturagui = Texture("texturagui");

        // Death has no renderer, so show lists only its sounds; its trigger collider makes a hit
        // involving it send OnTriggerEnter to both sides.
        GameObject death = Empty("Death", 0, -9.5f, 0.5f, 30, 5);
        death.AddComponent<Collider>().isTrigger = true;
        for (int i = 0; i < 3; i++) death.AddComponent<AudioSource>();
        death.AddComponent<DeathSkript>().blipAudio = Clips(1);

        Obj("PlaneClear", 0, 0, -1, 27, 20);
        Obj("NextLevelMenu", 0, 0, -2, 14, 10);
        Obj("PauseMenuWin", 0, 0, -2, 14, 10);
        Obj("Game_over_window", 0, 0, -2, 14, 10).AddComponent<GO_window>().gameoverSkin = Skin("gameoverSkin");
        // The window buttons sit at z -3, nearer the camera than Dotystart at -0.5 and the field
        // at 0; Physics.Raycast takes the collider with the lowest z, so where their boxes overlap
        // Dotystart's, they are picked.
        Button("GODotykMenu", -3, -3, -3, 4, 1.5f).AddComponent<GO_menuback>();
        Button("GODotykReload", 3, -3, -3, 4, 1.5f).AddComponent<GO_Reload>();
        Button("NextDotykMenu", 3, -3, -3, 4, 1.5f).AddComponent<NextLevel>();
        Button("NextDotykBack", -3, -3, -3, 4, 1.5f).AddComponent<GO_BackAfterEnd>();
        // Several buttons share one box; Host's click command picks by name, so each of them can
        // still be reached on its own.
        Button("DotykBack", -3, -3, -3, 4, 1.5f).AddComponent<MenuBackToGame>();
        Button("DotykMenu", 3, -3, -3, 4, 1.5f).AddComponent<MenuBackToMenu>();
        Button("NextDotykYes", -3, -6, -3, 4, 1.5f).AddComponent<MenuBackToMenuYes>();
        Button("NextDotykNo", 3, -6, -3, 4, 1.5f).AddComponent<MenuBackToMenuNo>();
        Button("DotykPause", 12, 9, 0, 2, 2).AddComponent<PauseGame>();
        Button("Dotystart", 0, -3, -0.5f, 8, 3).AddComponent<DotykStart>();
        Button("Dotyklavy", -11.5f, -8, -0.5f, 3, 4).AddComponent<DotykPravy>();
        Button("Dotykpravy", 11.5f, -8, -0.5f, 3, 4).AddComponent<Dotyk>();

        Obj("ShortLight", 0, 0, -0.1f, 1, 1).renderer.enabled = false;
        GameObject.Find("ShortLight").AddComponent<ShortLightSkript>();
        GameObject magnet = Button("AAMAgnet", 0, -5, 0, 6, 0.5f);
        // With both renderer and collider off, the magnet is not shown, and both click and hit
        // report it as unreachable.
        magnet.renderer.enabled = magnet.collider.enabled = false;
        magnet.AddComponent<SkuskaMagnetu>().blipAudio = Clips(2);
        new GameObject("Premenne").AddComponent<Premenne>().ScoreUp = bonus;

        for (int i = 1; i <= 14; i++)
        {
            // Brick1 to Brick4 get x -5, -1, 3 and 7 at y 6; i 5 to 14 make Power1 to Power10 at y
            // 8.5, 2.25 apart from x -10.15 to 10.1, with PowerUpTyp 1 to 10.
            GameObject brick = i <= 4 ? Button("Brick" + i, -9 + 4 * i, 6, 0, 3, 1) : Button("Power" + (i - 4), -21.4f + 2.25f * i, 8.5f, 0, 2, 0.8f);
            brick.tag = "tehla";
            Tehlaskript tehla = brick.AddComponent<Tehlaskript>();
            tehla.powerPrefab = power;
            tehla.vybuchPrefab = blast;
            tehla.materialBlik = new Material { name = "blik" };
            tehla.materialGold = new Material { name = "gold" };
            // Empty by default; only Brick1 is given a cracked material below.
            tehla.materialToBeChanged = new Material[0];
            tehla.ChanceToPowerUp = 3;
            tehla.PowerUpTyp = i <= 4 ? 0 : i - 4;
        }
        Tehlaskript strong = GameObject.Find("Brick1").GetComponent<Tehlaskript>();
        strong.hitPoints = 2;
        strong.ToBeChange = true;
        strong.materialToBeChanged = new[] { new Material { name = "cracked" } };
        GameObject.Find("Brick2").GetComponent<Tehlaskript>().UseGold = true;

        Obj("Fakelight", 0, 6, 1, 20, 4).tag = "Fakelighty";
        GameObject.Find("Fakelight").renderer.enabled = false;
        // The walls have colliders but no renderers, so show lists none of them; the hit command
        // reaches them by name.
        Empty("WallLeft", -12.5f, 0, 0, 1, 20).AddComponent<Collider>();
        Empty("WallRight", 12.5f, 0, 0, 1, 20).AddComponent<Collider>();
        Empty("WallTop", 0, 10.5f, 0, 26, 1).AddComponent<Collider>();
        foreach (string wall in new[] { "WallLeft", "WallRight", "WallTop" }) GameObject.Find(wall).AddComponent<StenaSkript>();
        Button("Accelerator", -6, 1, 0, 2, 2).AddComponent<SkuskaUrychlovaca>().blipAudio = Clips(2);
        GameObject bumper = Button("Bumper", 6, 1, 0, 2, 1);
        // The bumper at x 6 gets two waypoints, at x 3 and x 9.
        bumper.AddComponent<OdrazatkoSkript>().waypoints = new[] {
            Empty("BumperLeft", 3, 1, 0, 1, 1).transform, Empty("BumperRight", 9, 1, 0, 1, 1).transform };
        GameObject fps = new GameObject("FPS");
        fps.AddComponent<GUIText>();
        fps.AddComponent<FPSCounter>();
    }

    static void GameOver()
    {
        Camera();
        Button("BackToMenu", 0, -5, 0, 4, 1.5f).AddComponent<GO_BackAfterEnd>();
    }
}
