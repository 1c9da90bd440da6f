/*
 * Checks the older immediate-mode menu and game scenes by tapping screen points on an 800 × 480
 * screen and looking at what was drawn. Menu and Scen start their scene with the given prefs and
 * return the script component that holds the flags the tests read. Drawn checks the host's list of
 * drawn items by suffix, which is why expected clock texts keep their leading space. In the game
 * scene, static flags such as GameGUI.isPause and the current gun reveal the game state.
 */
using UnityEngine;
using Xunit;

/// <summary>The older IMGUI pair: live_manue in menu, GameGUI in scen, played by taps on 800 × 480.</summary>
public class OldTests
{
    /// <summary>
    /// Matches the end of a drawn entry only, so " 00:50" does not match " 10:00:50" style prefixes
    /// but does match any entry ending in that text.
    /// </summary>
    static bool Drawn(string item) { return Engine.Drawn.Exists(d => d.EndsWith(item)); }

    static live_manue Menu(params object[] prefs)
    {
        Play.Start("menu", prefs);
        Play.Run("wait 0.1");
        return GameObject.Find("Menu").GetComponent<live_manue>();
    }

    static GameGUI Scen(params object[] prefs)
    {
        Play.Start("scen", prefs);
        Play.Run("wait 1");
        return GameObject.FindWithTag("Player").GetComponent<GameGUI>();
    }

    [Fact]
    public void MainMenuTogglesSoundAndAsksBeforeQuitting()
    {
        live_manue menu = Menu();
        AudioSource music = menu.GetComponent<AudioSource>();
        // 760,40 is the sound toggle: the first tap turns sound and music off, the second back on.
        Play.Run("tap 760 40");
        Assert.False(menu.IsSound);
        Assert.False(music.isPlaying);
        Play.Run("tap 760 40");
        Assert.True(menu.IsSound);
        Assert.True(music.isPlaying);

        Play.Run("tap 700 400");
        Assert.True(Drawn("dialog_frame"));
        // 400,400 on the quit dialog declines and returns to the main menu; 400,300 confirms and
        // quits.
        Assert.DoesNotContain("Quit", Play.Run("tap 400 400"));
        Assert.True(Drawn("StartButtonOff"));
        Assert.Contains("Application.Quit", Play.Run("tap 700 400", "tap 400 300"));
    }

    [Fact]
    public void LakeAndFirstWeaponLoadTheScene()
    {
        live_manue menu = Menu("CurrentWeapon", 1);
        // 700,240 opens the maps and 200,300 picks the lake. 40,50 steps back one screen at a
        // time: weapons, then maps, then the main menu.
        Play.Run("tap 700 240", "tap 200 300");
        Assert.True(menu.Isweaponshow);
        Assert.Equal("scen", PlayerPrefs.GetString("CurrentScene"));
        Play.Run("tap 40 50");
        Assert.True(menu.levelshow);
        Play.Run("tap 40 50");
        Assert.True(Drawn("StartButtonOff"));

        // The same point picks the lake and then the first weapon, which loads the scene and
        // stores weapon 0.
        Play.Run("tap 700 240", "tap 200 300", "tap 200 300", "wait 0.1");
        Assert.Equal("scen", Engine.ActiveScene);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentWeapon"));
    }

    [Fact]
    public void LockedMapAndWeaponAreBoughtWithMoreThanTwoThousand()
    {
        live_manue menu = Menu("TotalCash", 4001);
        Play.Run("tap 700 240", "tap 600 300");
        Assert.True(menu.isMapPopup);
        // 4001 − 2000 = 2001 coins. The purchase returns to the maps, with the jungle drawn
        // unlocked.
        Play.Run("tap 600 380");
        Assert.Equal(2001, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Map2Unlocked"));
        Assert.True(menu.levelshow);
        Assert.True(Drawn("jungleUnlocked"));

        // The first tap on the jungle stores its scene; the second, on the same spot of the weapon
        // screen, hits the locked weapon and opens its popup.
        Play.Run("tap 600 300");
        Assert.Equal("scen 1", PlayerPrefs.GetString("CurrentScene"));
        Play.Run("tap 600 300");
        Assert.True(menu.isWeaponPopup);
        Play.Run("tap 400 380");
        // 2001 − 2000 = 1 coin. The bought weapon then loads the jungle scene as weapon 1.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Unlocked"));
        Play.Run("tap 600 300", "wait 0.1");
        Assert.Equal("scen 1", Engine.ActiveScene);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon"));
    }

    [Fact]
    public void LockedMapIsRefusedAtTwoThousand()
    {
        live_manue menu = Menu("TotalCash", 2000);
        // With exactly 2000 the purchase is refused: the popup stays and nothing is written.
        Play.Run("tap 700 240", "tap 600 300", "tap 600 380");
        Assert.True(menu.isMapPopup);
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(PlayerPrefs.HasKey("Map2Unlocked"));
        Play.Run("tap 40 50");
        Assert.True(menu.levelshow);
    }

    [Fact]
    public void WavesStepOnTheirScoresUntilTheGameIsFinished()
    {
        Scen();
        Assert.True(Drawn(" 00:50"));
        // Ducks to hit in each of the six waves, and the clock expected after each wave; every
        // wave completed adds time and moves the wave marker on.
        int[] ducks = { 1, 2, 2, 4, 4, 5 };
        string[] times = { "01:00", "01:10", "01:10", "01:20", "01:40", "02:00" };
        for (int w = 1; w <= 6; w++)
        {
            for (int d = 1; d <= ducks[w - 1]; d++) Play.Run("hit Duck " + w + "-" + d);
            Play.Run("wait 0.1");
            Assert.True(Drawn(" " + times[w - 1]), times[w - 1]);
            if (w < 6) Assert.True(Play.Active("WavePoint" + (w + 1)));
            if (w < 6) Assert.False(Play.Active("WavePoint" + w));
        }
        // After the sixth wave the counter is 7, the marker is back on the first point and the
        // finished banner is drawn; game over follows about three seconds later.
        Assert.Equal(7, PlayerPrefs.GetInt("WavePoints"));
        Assert.True(Play.Active("WavePoint1"));
        Assert.True(Drawn("LakeFinished"));
        Play.Run("wait 3.1");
        Assert.True(GameGUI.isGameOver);
        Assert.True(Drawn("Restart"));
    }

    [Fact]
    public void PauseHoldsTheCountdownAndItsButtonsResumeRestartOrLeave()
    {
        Scen();
        // 750,25 pauses; during two paused seconds the fire button is not drawn and the clock
        // holds.
        Play.Run("tap 750 25", "wait 2");
        Assert.True(GameGUI.isPause);
        Assert.False(Drawn("Fire"));
        Play.Run("tap 450 160", "wait 0.1");
        Assert.False(GameGUI.isPause);
        // Only about 1.1 seconds of unpaused time have passed since the start, so the clock shows
        // one second gone.
        Assert.True(Drawn(" 00:49"));

        // A restart in wave 2 starts wave 1 again.
        Play.Run("hit Duck 1-1", "wait 0.1", "tap 750 25", "tap 450 270", "wait 0.1");
        Assert.Equal("scen", Engine.ActiveScene);
        Assert.False(GameGUI.isPause);
        Assert.True(Drawn(" 00:50"));
        Assert.Equal(1, PlayerPrefs.GetInt("WavePoints"));
        // 450,380 on the pause screen returns to the menu.
        Play.Run("tap 750 25", "tap 450 380", "wait 0.1");
        Assert.Equal("menu", Engine.ActiveScene);
    }

    [Fact]
    public void CountdownAtZeroEndsTheGameAndRestartPlaysAgain()
    {
        Scen();
        // Scen already waited 1 second: at 49.9 seconds the 50-second countdown still runs, and at
        // 50.1 it has ended.
        Play.Run("wait 48.9");
        Assert.False(GameGUI.isGameOver);
        Play.Run("wait 0.2");
        Assert.True(GameGUI.isGameOver);
        Assert.True(Drawn(" 00:00"));
        Assert.False(Drawn("Fire"));
        // 450,200 restarts after game over and brings the fire button back.
        Play.Run("tap 450 200", "wait 0.1");
        Assert.False(GameGUI.isGameOver);
        Assert.True(Drawn("Fire"));
    }

    [Fact]
    public void BoughtGunFiresWhistlesAndRefillsAboveFiveHundred()
    {
        GameGUI hud = Scen("CurrentWeapon", 1, "TotalCash", 501);
        Play.Run("tap 680 380");
        Assert.True(Play.Active("PowerShot(Clone)"));
        // One shot with the second gun leaves 4 rounds.
        Assert.Equal(4, Play.CurrentGun.AmmoIn);
        Play.Run("tap 720 280");
        Assert.True(GameObject.Find("Whistle").GetComponent<AudioSource>().isPlaying);

        // Four more shots empty it and set the out-of-ammo flag.
        Play.Run("tap 680 380", "tap 680 380", "tap 680 380", "tap 680 380");
        Assert.True(hud.ranOutOfAmmo);
        Assert.Equal(GunState.Empty, Play.CurrentGun.gunState);
        // The refill at 400,380 costs 500: 501 − 500 = 1, and the gun gets a clip of 100 and is
        // ready again.
        Play.Run("tap 400 380");
        Assert.False(hud.ranOutOfAmmo);
        Assert.Equal(100, Play.CurrentGun.Clip);
        Assert.Equal(GunState.Idle, Play.CurrentGun.gunState);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalCash"));
    }

    [Fact]
    public void OutOfRoundsRefusesFiveHundredAndSwapsToTheFirstGun()
    {
        GameGUI hud = Scen("CurrentWeapon", 1, "TotalCash", 500);
        for (int i = 0; i < 5; i++) Play.Run("tap 680 380");
        // With exactly 500 coins the refill is refused and the money stays. 90,355 swaps to the
        // first gun instead.
        Play.Run("tap 400 380");
        Assert.True(hud.ranOutOfAmmo);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
        Play.Run("tap 90 355");
        Assert.False(hud.ranOutOfAmmo);
        Assert.Equal("Gun1", Play.CurrentGun.name);
    }

    [Fact]
    public void WarningAndNoCashPopupsHideOnTheirOwn()
    {
        GameGUI hud = Scen();
        hud.ShowWarning();
        Play.Run("wait 0.1");
        Assert.True(Drawn("Warning"));
        // The warning is drawn for less than about two seconds.
        Play.Run("wait 2");
        Assert.False(Drawn("Warning"));

        hud.ShowNoCoinNoCash();
        // The no-cash popup stays for about four seconds.
        Play.Run("wait 3.9");
        Assert.True(Drawn("NoCoinNoCash"));
        Play.Run("wait 0.2");
        Assert.False(Drawn("NoCoinNoCash"));
        Assert.Equal("Gun2", Play.CurrentGun.name);
    }

    [Fact]
    public void TotalScoreKeepsTheBest()
    {
        // A duck pays TotalCash; TotalScore follows the current score only above the best.
        Scen("TotalScore", 10, "TotalCash", 5);
        // One duck pays 15 coins: 5 + 15 = 20. A score of 15 beats 10 and becomes the best.
        Play.Run("hit Duck 1-1", "wait 0.1");
        Assert.Equal(20, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(15, PlayerPrefs.GetInt("TotalScore"));
        // A second start with a best of 500 keeps that best after a 15-point duck.
        Scen("TotalScore", 500);
        Play.Run("hit Duck 1-1", "wait 0.1");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalScore"));
    }
}
