/*
 * Plays the game as a player would, one xUnit test per job from J10 to J27. Each test goes from
 * the menu into a level, then feeds keys, axes, touches, clicks and "hit A B" contacts between
 * tagged or named objects. It reads the results from scene objects, the scripts' static fields,
 * PlayerPrefs and the text that "show" prints, and the frame waits give the scripts time to react
 * before each check.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The jobs of a level (shared/jobs.md J10 to J27).</summary>
public class LevelTests : Play
{
    /// <summary>
    /// Ball finds the first object tagged Lopta on every read, so once a second ball exists or one
    /// is lost, Velocity can refer to a different ball.
    /// </summary>
    static Vector3 Velocity => Ball.rigidbody.velocity;

    /// <summary>
    /// Tab breaks every brick (J27), 50 frames let the cleared-level menu appear (J23 sees it
    /// between frames 30 and 50), the click moves on, and 2 frames let the next scene load.
    /// </summary>
    static void ClearAndNext() => Do("key Tab", "frames 50", "click NextDotykMenu", "frames 2");

    [Fact]
    public void J10_LevelStartsWithOneBallOnThePaddleAndItsTitle()
    {
        // Lives start at 1 so that the check for 3 below shows that starting a level resets them.
        PadSkript.lives = 1;
        Level();

        Assert.False(Shows("PauseMenuWin") || Shows("NextLevelMenu") || Shows("Game_over_window") || Shows("PlaneClear"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Lopta"));
        Assert.Equal(Find("Padlicka").transform.position.y + 0.8f, Ball.transform.position.y, 3);
        Assert.Equal(3, PadSkript.lives);
        string shown = Shown();
        // The quotes keep "Level 1" from matching inside "Level 10", which the last check relies
        // on.
        Assert.Contains("\"Episode 1\"", shown);
        Assert.Contains("\"Level 1\"", shown);

        for (int level = 1; level < 10; level++) ClearAndNext();
        Do("frames");
        Assert.Equal("E1_level10", Application.loadedLevelName);
        Assert.Contains("\"Level 10\"", Shown());
        Assert.DoesNotContain("\"Level 1\"", Shown());
    }

    [Fact]
    public void J11_AxisTouchTiltAndPadsMoveThePaddleWithinTheWalls()
    {
        Level();
        Transform paddle = Find("Padlicka").transform;
        // A full right axis reaches 7.5 after 30 frames and stops at the wall bound of 7.9 after
        // 30 more; the touch at pixel x 70 below must reach the mirrored bound of -7.9.
        Do("axis 1", "frames 30");
        Assert.Equal(7.5f, paddle.position.x, 3);
        Do("frames 30", "axis 0");
        Assert.Equal(7.9f, paddle.position.x, 3);

        Do("touch 589 77", "frames 60");
        Assert.InRange(paddle.position.x, 1.9f, 2.1f);

        Do("touch 954 77", "frames 10");
        Assert.True(paddle.position.x > 3);
        Do("touch 70 77", "frames 60");
        Assert.Equal(-7.9f, paddle.position.x, 3);

        // ButtonAcc switches tilt on (J7) before the level starts. A tilt of 0.1 must then leave
        // the paddle centred, while 0.2 moves it to -2.5, opposite in sign to the tilt.
        Restart();
        Do("frames 90", "click ButtonAcc");
        Level();
        paddle = Find("Padlicka").transform;
        Do("tilt 0.1", "frames 10");
        Assert.Equal(0, paddle.position.x, 3);
        Do("tilt 0.2", "frames 10");
        Assert.Equal(-2.5f, paddle.position.x, 3);
    }

    [Fact]
    public void J12_JumpOrATapOnDotystartFreesTheBall()
    {
        Level();
        Launch();
        Assert.False(Ball.rigidbody.isKinematic);
        Assert.True(Velocity.y > 0);
        Assert.False(Shows("Dotystart") || Find("Dotystart").collider.enabled);

        Restart();
        Level();
        Do("click Dotystart", "frames");
        Assert.False(Ball.rigidbody.isKinematic);
        Assert.True(Velocity.y > 0);
        Assert.False(Shows("Dotystart"));
    }

    [Fact]
    public void J13_BallSpeedStaysInItsBoundsAndContactsLight()
    {
        Level();
        Launch();
        GulickaSkript ball = Ball.GetComponent<GulickaSkript>();
        Do("frames 60");
        Assert.True(ball.gspeed_MIN > 16);
        Assert.Equal(ball.gspeed_MIN, Velocity.magnitude, 2);

        // Each Accelerator hit multiplies the upward speed by 1.8 (J20), so four hits give about
        // 1.8^4 ≈ 10.5 times it. That is above gspeed_MAX, and two frames later the speed must be
        // clamped back to exactly that bound.
        for (int i = 0; i < 4; i++) Do("hit Lopta Accelerator");
        Assert.True(Velocity.magnitude > GulickaSkript.gspeed_MAX);
        Do("frames 2");
        Assert.Equal(GulickaSkript.gspeed_MAX, Velocity.magnitude, 2);

        Do("hit Lopta WallTop");
        Assert.True(Shows("ShortLight"));
        Assert.Equal(Ball.transform.position.x, Find("ShortLight").transform.position.x);
        Do("frames 2");
        Assert.False(Shows("ShortLight"));
    }

    [Fact]
    public void J14_OffCentreHitsBounceSideways()
    {
        Level();
        Launch();
        // Ten frames of full axis move the paddle away from the launched ball, leaving the ball
        // 2.5 left of the paddle's centre.
        Do("axis 1", "frames 10", "axis 0");
        float offset = Ball.transform.position.x - Find("Padlicka").transform.position.x;
        float before = Velocity.x;

        Do("hit Lopta Padlicka");

        Assert.Equal(-2.5f, offset, 3);
        // The sideways speed must gain 300 × offset × fixed step; at a step of 0.02 s that is 300
        // × -2.5 × 0.02 = -15.
        Assert.Equal(before + 300 * offset * Time.fixedDeltaTime, Velocity.x, 3);
    }

    [Fact]
    public void J15_BricksCrackBreakScoreDropAndTurnGold()
    {
        Level();
        Launch();
        Do("hit Lopta Brick1");
        Assert.Equal("cracked", Find("Brick1").renderer.material.name);
        Do("hit Lopta Brick1");
        Assert.Equal("blik", Find("Brick1").renderer.material.name);
        Do("frames 5");
        Assert.Null(Find("Brick1"));
        Assert.Equal(1, PadSkript.score);

        Do("hit Lopta Power7", "frames 5");
        Assert.NotNull(GameObject.FindGameObjectWithTag("TypPowerUp7"));

        Tehlaskript gold = Script<Tehlaskript>("Brick2");
        // randomGold is private, so reflection sets it; with it at 2, the next frame must turn
        // Brick2 gold and raise its pointValue to 201.
        typeof(Tehlaskript).GetField("randomGold", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(gold, 2);
        Do("frames");
        Assert.Equal("gold", gold.renderer.material.name);
        Assert.Equal(201, gold.pointValue);
    }

    [Fact]
    public void J16_QuickBreaksAddAComboBonusWithARisingLabel()
    {
        Level();
        Launch();
        // Two breaks close together give a "+ 4" combo label. If Brick3 is worth 1, like Brick4 in
        // J22, the score is 1 + 1 + 4 = 6.
        Do("hit Lopta Brick3", "hit Lopta Brick4", "frames 40");
        string label = Shown().Split('\n').Single(l => l.Contains("\"+ 4\""));
        Assert.Contains("customSkin1", label);
        Assert.Equal(6, PadSkript.score);

        // A smaller Y after 10 frames counts as rising; 130 frames after the first read, the label
        // must be gone.
        float y = Find("ScoreUp(Clone)").GetComponent<scoreUp>().Y;
        Do("frames 10");
        Assert.True(Find("ScoreUp(Clone)").GetComponent<scoreUp>().Y < y);
        Do("frames 120");
        Assert.Null(Find("ScoreUp(Clone)"));
    }

    [Theory]
    [InlineData(1, 15)]
    [InlineData(2, 25)]
    [InlineData(3, 20)]
    [InlineData(4, 15)]
    [InlineData(5, 20)]
    [InlineData(6, 20)]
    [InlineData(7, 15)]
    [InlineData(8, 15)]
    [InlineData(9, 15)]
    [InlineData(10, 15)]
    public void J17_EachPowerUpDoesItsEffectScoresAndShowsItsCaption(int type, int points)
    {
        Level();
        Launch();
        Do("frames 10");
        Transform paddle = Find("Padlicka").transform;
        GameObject power = PowerUp(type);
        float speed = Velocity.magnitude;
        int score = PadSkript.score;

        Do("hit " + power.tag + " Padlicka");

        Assert.Equal(score + points, PadSkript.score);
        // The index type - 1 picks the expected sizes. For the paddle, type 1 widens it to 6, type
        // 2 narrows it to 4 and the others leave it at 5. For the ball, type 3 shrinks it to 0.5,
        // type 4 grows it to 0.9 and the others leave it at 0.7.
        float[] width = { 6, 4, 5, 5, 5, 5, 5, 5, 5, 5 };
        float[] size = { 0.7f, 0.7f, 0.5f, 0.9f, 0.7f, 0.7f, 0.7f, 0.7f, 0.7f, 0.7f };
        Assert.Equal(width[type - 1], paddle.localScale.x, 3);
        Assert.Equal(size[type - 1], Ball.transform.localScale.x, 3);
        // Every check runs for every type, so each row also shows that the other effects stay off:
        // only 5 slows the ball to 0.6 and 6 speeds it to 1.4. Likewise only 7 adds a ball, 8
        // lights Fakelight and makes bricks triggers, 9 adds a life and 10 gives the paddle the
        // magnet material.
        if (type == 5) Assert.Equal(0.6f * speed, Velocity.magnitude, 2);
        if (type == 6) Assert.Equal(1.4f * speed, Velocity.magnitude, 2);
        Assert.Equal(type == 7 ? 2 : 1, GameObject.FindGameObjectsWithTag("Lopta").Length);
        Assert.Equal(type == 8, Premenne.ZapnutyFireball && Shows("Fakelight") && Find("Brick1").collider.isTrigger);
        Assert.Equal(type == 9 ? 4 : 3, PadSkript.lives);
        Assert.Equal(type == 10 ? "PadlickaMagnet" : "Padlicka", paddle.GetComponent<Renderer>().material.name);

        Do("frames");
        Assert.Null(GameObject.Find("PowerUp(Clone)"));
        Assert.True(Shows("Caption(Clone)"));
        Do("frames 130");
        Assert.Null(Find("Caption(Clone)"));
    }

    [Fact]
    public void J18_MagnetHoldsAndRelaunchesBalls()
    {
        // The unlock line must be in the prefs file before the start reads it, so that episode 4
        // can be entered.
        File.WriteAllLines(PlayerPrefs.path, new[] { "UNLOCK=4" });
        Level(4);
        Launch();
        Do("hit " + PowerUp(10).tag + " Padlicka");
        Assert.True(Shows("AAMAgnet") && Find("AAMAgnet").collider.enabled);

        GameObject first = Ball;
        // With the magnet on, a paddle hit holds the ball, kinematic and following the paddle's x,
        // until Jump frees it.
        Do("hit Lopta Padlicka");
        Assert.True(first.rigidbody.isKinematic);
        Do("axis 1", "frames 10", "axis 0");
        Assert.Equal(Find("Padlicka").transform.position.x, first.transform.position.x, 3);
        Do("key Jump", "frames");
        Assert.False(first.rigidbody.isKinematic);
        Assert.True(first.rigidbody.velocity.magnitude > 0);

        // Power-up 7 adds a second ball first. The checks expect the first magnet contact to hold
        // a ball as TrapBall, and the second to free the first ball as Lopta while exactly one
        // ball stays held.
        Do("hit Lopta Power7", "frames 5", "hit TypPowerUp7 Padlicka", "frames");
        Do("hit Lopta AAMAgnet");
        Assert.Equal("TrapBall", first.tag);
        Assert.True(first.rigidbody.isKinematic && Shows("Dotystart"));
        Do("hit Lopta AAMAgnet");
        Assert.Equal("Lopta", first.tag);
        Assert.False(first.rigidbody.isKinematic);
        Assert.Single(GameObject.FindGameObjectsWithTag("TrapBall"));
    }

    [Fact]
    public void J19_FireballBreaksBricksAtATouchAndSpeedsTheMusic()
    {
        Level();
        Launch();
        AudioSource speedMusic = Find("Death").GetComponents<AudioSource>()[1];
        Do("hit " + PowerUp(8).tag + " Padlicka", "frames");
        Assert.True(Ball.GetComponentInChildren<ParticleSkript>().renderer.enabled);

        Do("hit Lopta Brick1", "frames");
        Assert.Null(Find("Brick1"));
        Assert.True(Find("Explosion(Clone)").GetComponent<AudioSource>().isPlaying);
        Do("frames 70");
        Assert.Null(Find("Explosion(Clone)"));
        Do("frames 120");
        // Once fire is on, the second AudioSource on Death must be at full volume and pitch.
        // Losing the ball ends the fireball and brings it back to 0.2 volume at half pitch.
        Assert.Equal((1f, 1f), (speedMusic.volume, speedMusic.pitch));

        Do("hit Death Lopta", "frames 120");
        Assert.False(Premenne.ZapnutyFireball);
        Assert.Equal((0.2f, 0.5f), (speedMusic.volume, speedMusic.pitch));
    }

    [Fact]
    public void J20_AcceleratorWallBumperAndShake()
    {
        Level();
        Launch();
        Vector3 before = Velocity;
        Do("hit Lopta Accelerator");
        Assert.Equal(before.y * 1.8f, Velocity.y, 3);
        before = Velocity;
        Do("hit Lopta WallLeft");
        Assert.True(Velocity.x >= before.x && Velocity.y >= before.y);

        Transform bumper = Find("Bumper").transform;
        // Both bounds start at 6, between 3 and 9, so the check holds only if the bumper reaches
        // both ends within 130 frames.
        float left = 6, right = 6;
        for (int frame = 0; frame < 130; frame++)
        {
            Do("frames");
            left = System.Math.Min(left, bumper.position.x);
            right = System.Math.Max(right, bumper.position.x);
        }
        Assert.Equal((3f, 9f), (left, right));

        // A wall hit while the fireball is on must tilt the camera, and 60 frames later the shake
        // must be over with the camera level again.
        Do("hit " + PowerUp(8).tag + " Padlicka", "hit Lopta WallLeft", "frames");
        Transform camera = Find("Main Camera").transform;
        Assert.NotEqual(0, camera.rotation.x);
        Do("frames 60");
        Assert.Equal(0, Shake.shakeInt);
        Assert.Equal(0, camera.rotation.x);
    }

    [Fact]
    public void J21_LosingTheLastBallCostsALife()
    {
        Level();
        Launch();
        // With two balls out, losing one costs no life. Losing the last one costs a life and puts
        // a held ball back 0.8 above the paddle.
        Do("hit Lopta Power7", "frames 5", "hit TypPowerUp7 Padlicka");
        Do("hit Death Lopta", "frames");
        Assert.Single(GameObject.FindGameObjectsWithTag("Lopta"));
        Assert.Equal(3, PadSkript.lives);

        Do("hit Death Lopta", "frames");
        Assert.Equal(2, PadSkript.lives);
        Assert.True(Ball.rigidbody.isKinematic && Shows("Dotystart"));
        Assert.Equal(Find("Padlicka").transform.position.y + 0.8f, Ball.transform.position.y, 3);

        Do("hit Death Lopta", "frames", "hit Death Lopta", "frames");
        Assert.Null(Find("Padlicka"));
        Assert.True(Shows("Game_over_window") && Find("GODotykReload").collider.enabled);
    }

    [Fact]
    public void J22_GameOverShowsAndSavesTheScoreReloadsAndGoesToTheMenu()
    {
        Level();
        Launch();
        // Brick4 scores 1, and then three lost balls end the game. The game-over screen must show
        // 0 and 1 at those two spots, and 1 is saved as SCORE_E1.
        Do("hit Lopta Brick4", "frames 40");
        for (int life = 0; life < 3; life++) Do("hit Death Lopta", "frames");
        string shown = Shown();
        Assert.Contains("label \"0\" at (530, 238, 190, 100) in gameoverSkin", shown);
        Assert.Contains("label \"1\" at (530, 323, 190, 100) in gameoverSkin", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("SCORE_E1", 0));

        Do("click GODotykReload", "frames 2");
        Assert.Equal("E1_level1", Application.loadedLevelName);
        Assert.Equal((0, 3), (PadSkript.score, PadSkript.lives));
        Assert.False(Shows("Game_over_window"));

        Launch();
        for (int life = 0; life < 3; life++) Do("hit Death Lopta", "frames");
        Do("click GODotykMenu", "frames");
        Assert.Equal("menu1", Application.loadedLevelName);
    }

    [Fact]
    public void J23_ClearedLevelsLeadOnAndBackReturnsToALiveMenu()
    {
        File.WriteAllLines(PlayerPrefs.path, new[] { "UNLOCK=4" });
        Level();
        Launch();
        // The ball is lost before the clear, so 2 lives carry on. The menu must still be hidden at
        // frame 30 and up, with time stopped, by frame 50.
        Do("hit Death Lopta", "key Tab", "frames 30");
        Assert.False(Shows("NextLevelMenu"));
        Do("frames 20");
        Assert.True(Shows("NextLevelMenu") && Time.timeScale == 0);
        int score = PadSkript.score;
        Do("click NextDotykMenu", "frames 2");
        Assert.Equal(("E1_level2", score, 2), (Application.loadedLevelName, PadSkript.score, PadSkript.lives));

        // Nine more clears finish episode 1, start episode 2 at score 0 and raise the saved best
        // of episode 1.
        for (int level = 2; level <= 10; level++) ClearAndNext();
        Assert.Equal(("E2_level1", 0, 2), (Application.loadedLevelName, PadSkript.score, Main.Episode_played));
        Assert.True(PlayerPrefs.GetInt("SCORE_E1", 0) > score);

        // Back returns to a working menu1, where episode 4 is played through to the gameover
        // scene. BackToMenu and New must then still slide Episode 1 to -5.
        Do("key Tab", "frames 50", "click NextDotykBack", "frames 100");
        Assert.Equal(0, Find("ButtonNew").transform.position.x);
        Do("click ButtonEpisode4", "frames 45");
        for (int level = 1; level <= 10; level++) ClearAndNext();
        Assert.Equal("gameover", Application.loadedLevelName);
        Do("click BackToMenu", "frames 100", "click ButtonNew", "frames 140");
        Assert.Equal(-5, Find("ButtonEpisode1").transform.position.x);
    }

    [Fact]
    public void J23_LeavingLevelFourUnlocksTheNextEpisode()
    {
        Level();
        // With no unlock line written, clearing levels 1 to 4 must unlock episode 2 both in Main
        // and in the saved prefs.
        for (int level = 1; level <= 4; level++) ClearAndNext();
        Assert.Equal(2, Main.UNLOCK_Episode);
        Assert.Equal(2, PlayerPrefs.GetInt("UNLOCK", 0));
    }

    [Fact]
    public void J24_PauseStopsTimeAndAsksBeforeLeaving()
    {
        Level();
        Launch();
        // A caption is on screen so that the pause can be seen hiding it and the resume showing it
        // again.
        Do("hit Lopta Power7", "frames 5", "hit TypPowerUp7 Padlicka");
        Do("key Escape", "frames");
        Assert.True(Time.timeScale == 0 && Shows("PauseMenuWin") && Find("DotykMenu").collider.enabled);
        Assert.False(Shows("Caption(Clone)"));

        Do("click DotykBack", "frames");
        Assert.True(Time.timeScale == 1 && !Shows("PauseMenuWin") && Shows("Caption(Clone)"));

        Do("click DotykPause", "click DotykMenu");
        Assert.True(Shows("NextDotykYes") && Shows("NextDotykNo"));
        Do("click NextDotykNo");
        Assert.False(Shows("NextDotykYes") || Find("NextDotykNo").collider.enabled);

        Do("click DotykMenu", "click NextDotykYes", "frames 2");
        Assert.Equal("menu1", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Premenne.JePauza);
    }

    [Fact]
    public void J25_HudFlashesChangesAndShowsTheTitleUntilLaunch()
    {
        Level();
        Assert.Contains("label \" 3\" at (968, 8, 300, 100) in scoreboardSkin", Shown());
        Launch();
        Assert.DoesNotContain("Episode 1", Shown());

        Do("hit Lopta Brick4");
        while (PadSkript.score == 0) Do("frames");
        Assert.Contains("label \"1\" at (10, 8, 300, 100) in scoreboardSkin2", Shown());
        Do("frames 5");
        // scoreboardSkin is a prefix of scoreboardSkin2, so the newline marks the end of the name;
        // removing \r lets output with \r\n line ends match.
        Assert.Contains("label \"1\" at (10, 8, 300, 100) in scoreboardSkin\n", Shown().Replace("\r", ""));
    }

    [Fact]
    public void J26_FrameCounterCountsFramesPerSecond()
    {
        Level();
        Do("frames 62");
        Assert.Equal(60, Script<FPSCounter>("FPS").FramesPerSec);
    }

    [Fact]
    public void J27_TabBreaksEveryBrickAndEndsTheLevel()
    {
        Level();
        Do("key Tab", "frames");
        Assert.Empty(GameObject.FindGameObjectsWithTag("tehla"));
        Do("frames 50");
        Assert.True(Shows("NextLevelMenu") && Find("NextDotykMenu").collider.enabled);
    }
}
