/*
 * Exercises the wave mode scene end to end. Each test stores PlayerPrefs, starts S1_WaveMode
 * through Wave, then drives hits, clicks, keys, axes and waits through Play.Run. It checks the
 * resulting PlayerPrefs, active objects, HUD texts, current screen and Time.timeScale. The paths
 * covered are wave start, scoring, passing, failing and finishing waves, pause and restart, wave
 * selection, ammo and refills, gun switching, bullet and power shot flight, and mouse look.
 * Because Play.Start restores statics and prefs, the tests share no state, but they must run one
 * at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The wave mode, S1_WaveMode, started directly with its PlayerPrefs.</summary>
public class WaveTests
{
    /// <summary>
    /// Starts the wave scene with the given key and value pairs and lets one second pass, so the
    /// scene's start-up has run before any check.
    /// </summary>
    static void Wave(params object[] prefs)
    {
        Play.Start("S1_WaveMode", prefs);
        Play.Run("wait 1");
    }

    /// <summary>
    /// Gives the distance between two points; the tests require it to be below 0.01 to say the
    /// player stands on a spot.
    /// </summary>
    static float Near(Vector3 a, Vector3 b) { return Vector3.Distance(a, b); }

    [Fact]
    public void WaveLevelStartsItsWave()
    {
        // For level 3 the test expects the active WavePoint, the player's spot, the timer text and
        // the starting score all to follow from WaveLevel. CurrentScore and the Coins text both
        // read 120.
        Wave("WaveLevel", 3);
        Assert.True(Play.Active("WavePoint3"));
        Assert.False(Play.Active("WavePoint1"));
        Assert.Equal(120, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal(3, PlayerPrefs.GetInt("WavePoints"));
        Assert.Equal("01 : 23", Play.Text("Time"));
        Assert.Equal("120", Play.Text("Coins"));
        Assert.True(Near(GameObject.Find("Spot (3)").transform.position, GameObject.FindWithTag("Player").transform.position) < 0.01f);
        Assert.True(TransitionManager.Started);
    }

    [Fact]
    public void HitDuckScoresOnceAndHidesAfterThreeSeconds()
    {
        // The second hit on the same duck adds nothing: 15 points count once, so TotalCash goes
        // from 100 to 115 and WaveKilled reads 1. The duck plays inAirDeath and is hidden only
        // after about three seconds, 1 plus 2.1 here.
        Wave("WaveLevel", 1, "TotalCash", 100);
        Play.Run("hit Duck 1-1", "hit Duck 1-1", "wait 1");
        Assert.Equal(15, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal(115, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, Variable.WaveKilled);
        Assert.Equal("inAirDeath", GameObject.Find("Duck 1-1").GetComponent<Animation>().playing);
        Play.Run("wait 2.1");
        Assert.False(Play.Active("Duck 1-1"));
    }

    [Fact]
    public void PassedWaveShowsItsStateAndNextPlaysTheNext()
    {
        Wave("WaveLevel", 1);
        // Hitting ducks 1-1 to 1-3 passes wave 1. By 1.5 seconds the message shows, the HUD is
        // hidden, WavePoint2 is already active, time is stopped and LastLevelUnlocked still reads
        // 1.
        Play.Run("hit Duck 1-1", "hit Duck 1-2", "hit Duck 1-3", "wait 1.5");
        Assert.True(Play.Active("WaveCompletedMessage"));
        Assert.Equal("GEORGIA", Play.Text("PassedText"));
        Assert.False(Play.Active("HudPanel"));
        Assert.True(Play.Active("WavePoint2"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastLevelUnlocked"));
        Assert.Equal(0, Time.timeScale);

        // NextButton moves WaveLevel to 2, brings back the HUD and time scale 1, and puts the
        // player on Spot (2) with the wave 2 ducks.
        Play.Run("click NextButton", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("WaveLevel"));
        Assert.True(Play.Active("HudPanel"));
        Assert.True(Play.Active("Duck 2-5"));
        Assert.True(Near(GameObject.Find("Spot (2)").transform.position, GameObject.FindWithTag("Player").transform.position) < 0.01f);
        Assert.True(TransitionManager.Started);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void NextBeforeThePassPausesKeepsTheNextWaveRunning()
    {
        Wave("WaveLevel", 1);
        // Next is clicked 0.1 seconds after the last hit, before the point at which the test above
        // finds time stopped. The 2 second wait then checks that the late pass leaves the new wave
        // running.
        Play.Run("hit Duck 1-1", "hit Duck 1-2", "hit Duck 1-3", "wait 0.1", "click NextButton", "wait 2");
        Assert.Equal(1, Time.timeScale);
        Assert.True(TransitionManager.Started);
        Assert.True(Play.Active("HudPanel"));
    }

    [Fact]
    public void LastWaveUnlocksTheChampionship()
    {
        // Wave 6 holds Duck 6-1 to 6-15. Hitting all of them ends the last wave, and with no
        // ChampionshipUnlocked stored yet it writes both GameOverStatus and ChampionshipUnlocked
        // as 1.
        Wave("WaveLevel", 6);
        for (int i = 1; i <= 15; i++) Play.Run("hit Duck 6-" + i);
        Play.Run("wait 1");
        Assert.Equal(6, PlayerPrefs.GetInt("LastLevelUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameOverStatus"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChampionshipUnlocked"));
        Assert.True(Play.Active("LevelCompletedMessage"));
        Assert.False(Play.Active("HudPanel"));
    }

    [Fact]
    public void ChampionshipStatusIsGivenOnlyOnce()
    {
        // With ChampionshipUnlocked already 1, finishing wave 6 still shows the level message but
        // writes no GameOverStatus key.
        Wave("WaveLevel", 6, "ChampionshipUnlocked", 1);
        for (int i = 1; i <= 15; i++) Play.Run("hit Duck 6-" + i);
        Play.Run("wait 1");
        Assert.True(Play.Active("LevelCompletedMessage"));
        Assert.False(PlayerPrefs.HasKey("GameOverStatus"));
    }

    [Fact]
    public void TimeOutFailsTheWave()
    {
        // Wave 2's timer has not run out after 73 seconds but has by 75, when the failed message
        // shows and the HUD hides.
        Wave("WaveLevel", 2);
        Play.Run("wait 73");
        Assert.True(Play.Active("HudPanel"));
        Play.Run("wait 2");
        Assert.True(Play.Active("WaveFailedMessage"));
        Assert.Equal("ILLINOIS", Play.Text("FailedText"));
        Assert.False(Play.Active("HudPanel"));
    }

    [Theory]
    [InlineData(0, "GameOverPanel")]
    [InlineData(1, "GameCompletedPanel")]
    public void FinishedGameShowsThePanelOfItsStatus(int status, string panel)
    {
        // ReturnCode 2 followed by the ad command sends a finished game to the panel
        // GameOverStatus picks: 0 gives GameOverPanel and 1 gives GameCompletedPanel, with Started
        // left false.
        Wave("WaveLevel", 1, "GameOverStatus", status, "ReturnCode", 2);
        Play.Run("ad", "wait 1");
        Assert.Equal(panel, TransitionManager.CurrentScreen);
        Assert.True(Play.Active(panel));
        Assert.False(TransitionManager.Started);
    }

    [Fact]
    public void GameOverShowsTheLeaderboardAfterItsDelay()
    {
        Wave("WaveLevel", 1, "ReturnCode", 2);
        Play.Run("ad");
        // Game over stops the time, and the delay with it, until a button runs the time again.
        Assert.DoesNotContain("signed in", Play.Run("wait 3"));
        Assert.True(Play.Active("GameOverPanel"));
        // Counting from the MenuButton click, the sign in message is still absent at 1.5 seconds
        // and printed by 2.5, which brackets the delay.
        Assert.DoesNotContain("signed in", Play.Run("click MenuButton", "wait 1.5"));
        Assert.Contains("signed in", Play.Run("wait 1"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeRunsIt()
    {
        Wave("WaveLevel", 1);
        // The Time text is taken from GamePlay's field. It must not change over 2 paused seconds
        // and must move on after Resume.
        Text time = GameObject.Find("GamePlay").GetComponent<GamePlay>().time;
        Play.Run("click PauseButton", "wait 1");
        Assert.Equal("PausedPanel", TransitionManager.CurrentScreen);
        Assert.Equal(0, Time.timeScale);
        Assert.False(TransitionManager.Started);
        string paused = time.text;
        Play.Run("wait 2");
        Assert.Equal(paused, time.text);
        Play.Run("click ResumeButton", "wait 2");
        Assert.True(Play.Active("HudPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(TransitionManager.Started);
        Assert.NotEqual(paused, time.text);
    }

    [Fact]
    public void RestartSavesBulletsAndReloadsTheWave()
    {
        // Weapon 1 with AmmoClip 100 starts at 5 loaded and 95 spare, so one shot leaves 4 and 95.
        // Restart writes those into AmmoIn1 and Clip1 before showing LoadingPanel.
        Wave("WaveLevel", 1, "CurrentWeapon", 1, "AmmoClip", 100);
        Play.Run("click FireButton", "wait 1", "hit Duck 1-1", "click PauseButton", "wait 1", "click RestartButton", "wait 0.5");
        Assert.Equal(4, PlayerPrefs.GetInt("AmmoIn1"));
        Assert.Equal(95, PlayerPrefs.GetInt("Clip1"));
        Assert.Equal("LoadingPanel", TransitionManager.CurrentScreen);
        // Within 25 seconds the scene has reloaded with score 0, the hit duck back and the saved 4
        // / 95 shown.
        Play.Run("wait 25");
        Assert.Equal("S1_WaveMode", Engine.ActiveScene);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
        Assert.True(Play.Active("Duck 1-1"));
        Assert.Equal("4 / 95", Play.Text("Bullets"));
    }

    [Fact]
    public void MenuFromPauseLoadsTheMainMenu()
    {
        Wave("WaveLevel", 1);
        // The button prints the interstitial message and sets Started to 0, and the main menu
        // scene is loaded within 25 seconds.
        Assert.Contains("interstitial shown", Play.Run("click PauseButton", "wait 1", "click MenuFromPauseButton", "wait 1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Started"));
        Play.Run("wait 25");
        Assert.Equal("S0_MainMenu", Engine.ActiveScene);
        Assert.True(Play.Active("MainMenuPanel"));
    }

    [Fact]
    public void InGameWaveButtonsRestartTheChosenWave()
    {
        // With ReturnCode 1 and only level 1 unlocked, ad from the pause opens WaveSelectionPanel.
        // There wave 3 shows its locked sprite and only opens LockedWaveInfo, while wave 2 is
        // still accepted.
        Wave("WaveLevel", 3, "ReturnCode", 1, "LastLevelUnlocked", 1);
        Play.Run("click PauseButton", "wait 1", "ad");
        Assert.Equal("WaveSelectionPanel", TransitionManager.CurrentScreen);
        Assert.Equal("GamePlayWave3Locked", Play.Sprite("GamePlayWave3"));
        Play.Run("click GamePlayWave3", "wait 1");
        Assert.True(Play.Active("LockedWaveInfo"));

        // Choosing wave 2 restarts in place: WaveLevel 2, CurrentScore 45, WavePoint2 active
        // instead of WavePoint3, and the GamePlay screen with its HUD.
        Play.Run("click GamePlayWave2", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("WaveLevel"));
        Assert.Equal(45, PlayerPrefs.GetInt("CurrentScore"));
        Assert.True(Play.Active("WavePoint2"));
        Assert.False(Play.Active("WavePoint3"));
        Assert.True(Play.Active("HudPanel"));
        Assert.Equal("GamePlay", TransitionManager.CurrentScreen);
    }

    [Fact]
    public void BoughtGunStartsWithNinetyFiveAndFiveAndFireSpendsOne()
    {
        // AmmoClip 100 is split into 5 loaded and 95 spare, and its key is deleted so it is spent
        // once. One shot drops the count to 4 / 95, spawns a PowerShot and shows FireButtonOff.
        Wave("WaveLevel", 1, "CurrentWeapon", 1, "AmmoClip", 100);
        Assert.Equal("5 / 95", Play.Text("Bullets"));
        Assert.False(PlayerPrefs.HasKey("AmmoClip"));
        Play.Run("click FireButton", "wait 0.5");
        Assert.Equal("4 / 95", Play.Text("Bullets"));
        Assert.True(Play.Active("PowerShot(Clone)"));
        Assert.Equal("FireButtonOff", Play.Sprite("FireButton"));
    }

    [Fact]
    public void LastRoundOpensTheBulletPanelAndFiveHundredCoinsRefill()
    {
        // Firing the single loaded round with none spare empties the gun, stops time and opens
        // BulletPurchasePanel. Paying 500 of 600 coins leaves 100, fills the clip to 100 and
        // returns the gun to Idle with time running.
        Wave("WaveLevel", 1, "CurrentWeapon", 1, "Clip1", 0, "AmmoIn1", 1, "TotalCash", 600);
        Play.Run("click FireButton", "wait 0.5");
        Assert.Equal("BulletPurchasePanel", TransitionManager.CurrentScreen);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(GunState.Empty, Play.CurrentGun.gunState);

        Play.Run("click 500Button", "wait 1");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(100, Play.CurrentGun.Clip);
        Assert.Equal(GunState.Idle, Play.CurrentGun.gunState);
        Assert.True(Play.Active("HudPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RefillIsRefusedBelowFiveHundredCoins()
    {
        // With no rounds at all, the purchase panel is open right after start. 499 coins are one
        // short, so the click shows CoinsPopup and changes neither the coins, the clip nor the
        // time scale.
        Wave("WaveLevel", 1, "CurrentWeapon", 1, "Clip1", 0, "AmmoIn1", 0, "TotalCash", 499);
        Assert.Equal("BulletPurchasePanel", TransitionManager.CurrentScreen);
        Play.Run("click 500Button", "wait 1");
        Assert.True(Play.Active("CoinsPopup"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(499, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(0, Play.CurrentGun.Clip);
    }

    [Fact]
    public void GunSwitchGoesBackToTheFirstGun()
    {
        // Switching away from the empty second gun stores CurrentWeapon 0, shows Gun1 and its
        // cover, hides the bullets panel and keeps time running. Gun1 then fires plain Bullet
        // clones.
        Wave("WaveLevel", 1, "CurrentWeapon", 1, "Clip1", 0, "AmmoIn1", 0);
        Play.Run("click GunSwitchButton", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentWeapon"));
        Assert.Equal("Gun1", Play.CurrentGun.name);
        Assert.False(Play.Active("Gun2"));
        Assert.True(Play.Active("Gun1Cover"));
        Assert.False(Play.Active("BulletsPanel"));
        Assert.Equal(1, Time.timeScale);
        Play.Run("click FireButton", "wait 0.5");
        Assert.True(Play.Active("Bullet(Clone)"));
    }

    [Fact]
    public void FirstGunBulletFliesOffAfterTwoSecondsWithItsBlast()
    {
        Wave("WaveLevel", 1);
        // The bullet stays at z 0 for 1.5 seconds and has moved on by 2.5 with its explosion,
        // trailed 7.5 units above. Smoke appears by 3 seconds with Flash gone, and by 4 the
        // destroyed bullet compares as false through Unity's object bool.
        Play.Run("click FireButton", "wait 1.5");
        GameObject bullet = GameObject.Find("Bullet(Clone)");
        Assert.Equal(0, bullet.transform.position.z, 3);
        Assert.False(Play.Active("Explosion(Clone)"));
        Play.Run("wait 1");
        Assert.True(bullet.transform.position.z > 0);
        Assert.True(Play.Active("Explosion(Clone)"));
        Assert.True(Near(GameObject.Find("Trail").transform.position, bullet.transform.position + new Vector3(0, 7.5f, 0)) < 0.01f);
        Assert.False(Play.Active("Smoke"));
        Play.Run("wait 0.5");
        Assert.True(Play.Active("Smoke"));
        Assert.False(Play.Active("Flash"));
        Play.Run("wait 1");
        Assert.False(bullet);
    }

    [Fact]
    public void PowerShotCarriesItsFannedBulletsThenReleasesThem()
    {
        // The power shot carries AS_Bullet children fanned out, pitch 356 (minus 4) on (1) and yaw
        // 4 on (3), with their scripts off. By 3.5 seconds the scripts run and CameraAnim zooms
        // below 60. After 2.1 more seconds the camera is back at 60 and off, and one second later
        // the shot and its bullets are gone.
        Wave("WaveLevel", 1, "CurrentWeapon", 1, "AmmoClip", 100);
        Play.Run("click FireButton", "wait 0.5");
        Assert.True(Play.Active("Explosion(Clone)"));
        Assert.Equal(356, GameObject.Find("AS_Bullet (1)").transform.localEulerAngles.x, 1);
        Assert.Equal(4, GameObject.Find("AS_Bullet (3)").transform.localEulerAngles.y, 1);
        Assert.False(GameObject.Find("AS_Bullet (1)").GetComponent<AS_Bullet>().enabled);

        Play.Run("wait 3");
        Assert.True(GameObject.Find("AS_Bullet (1)").GetComponent<AS_Bullet>().enabled);
        Camera zoom = GameObject.Find("CameraAnim").GetComponent<Camera>();
        Assert.True(zoom.enabled);
        Assert.InRange(zoom.fieldOfView, 30, 59);
        Play.Run("wait 2.1");
        Assert.Equal(60, zoom.fieldOfView);
        Assert.False(zoom.enabled);
        Play.Run("wait 1");
        Assert.False(Play.Active("PowerShot(Clone)"));
        Assert.False(Play.Active("AS_Bullet (2)"));
    }

    [Fact]
    public void FreeBulletIsDestroyedPastItsDistanceOrTime()
    {
        Wave("WaveLevel", 1, "CurrentWeapon", 1, "AmmoClip", 100);
        // The bullets are freed after 3.2 seconds and unparented, so each one's own limit decides
        // when it goes. byDistance must vanish between 3.8 and 4.2 seconds later, and byTime only
        // after 5.2.
        Play.Run("click FireButton", "wait 3.2");
        GameObject byDistance = GameObject.Find("AS_Bullet (1)"), byTime = GameObject.Find("AS_Bullet (2)");
        byDistance.transform.parent = null;
        byTime.transform.parent = null;
        Play.Run("wait 3.8");
        Assert.True(byDistance);
        Assert.True(byTime);
        Play.Run("wait 0.4");
        Assert.False(byDistance);
        Assert.True(byTime);
        Play.Run("wait 1");
        Assert.False(byTime);
    }

    [Fact]
    public void MouseLookTurnsTheCameraWithTheAxes()
    {
        Wave("WaveLevel", 1);
        // A Mouse X of 2 gives 30 degrees of yaw and a Mouse Y of 1 gives pitch 345, that is minus
        // 15. Both axes therefore move 15 degrees per unit, and a positive Y gives a negative
        // pitch.
        Play.Run("axis Mouse X 2", "axis Mouse Y 1");
        Transform camera = GameObject.Find("FPSCamera").transform;
        Assert.Equal(30, camera.localEulerAngles.y, 2);
        Assert.Equal(345, camera.localEulerAngles.x, 2);
    }
}
