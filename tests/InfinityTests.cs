/*
 * Plays the infinity scene from a given start state and checks its timed behaviour: when flocks
 * arrive and leave, what the whistle does, scoring and time bonuses, state unlocks, and the three
 * warning counters that end the game on a fourth wrong bird. Each test first stores its
 * PlayerPrefs and starts the scene through Infinity. It then advances game time with "wait"
 * commands and acts with "hit" and "click" commands. Static counters such as
 * ActivityCrow.WarningCounter are read directly, so their values carry over between steps of one
 * test.
 */
using UnityEngine;
using Xunit;

/// <summary>The infinity mode, S2_InfinityMode, started directly with its PlayerPrefs.</summary>
public class InfinityTests
{
    /// <summary>
    /// Starts the scene with the given key/value pairs and lets one second pass, so the clock and
    /// the player spot are already set when the caller asserts.
    /// </summary>
    static void Infinity(params object[] prefs)
    {
        Play.Start("S2_InfinityMode", prefs);
        Play.Run("wait 1");
    }

    static Transform Player { get { return GameObject.FindWithTag("Player").transform; } }

    /// <summary>
    /// Returns the world distance between the object with that name and the transform; tests
    /// compare it with a small tolerance, or with 10 or 26 where a bird only has to be near a
    /// point.
    /// </summary>
    static float From(string name, Transform t) { return Vector3.Distance(GameObject.Find(name).transform.position, t.position); }

    [Fact]
    public void PlayStartsAtTheStateSpotAndFlocksPassOneAtATime()
    {
        // The stored CurrentScore of 40 must be reset to zero when play starts, and the player
        // must stand at the spot numbered like StateLevel.
        Infinity("StateLevel", 2, "CurrentScore", 40);
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal("02 : 28", Play.Text("Time"));
        Assert.True(From("Spot (2)", Player) < 0.01f);
        Assert.False(Play.Active("Flock(Clone)"));

        // The first flock appears about four seconds in, close to one of the two spawns of state
        // 2, and the approach message and whistle button come with it.
        Play.Run("wait 4.1");
        GameObject flock = GameObject.Find("Flock(Clone)");
        Assert.True(From("Spawn 2A", flock.transform) < 10 || From("Spawn 2B", flock.transform) < 10);
        Assert.True(Play.Active("DucksApproachingMessage"));
        Assert.True(Play.Active("WhistleButton"));

        Play.Run("wait 7");
        // A destroyed Unity object compares as false, so this checks that the flock found earlier
        // has been destroyed and not merely hidden.
        Assert.False(flock);
        Assert.False(Play.Active("Flock(Clone)"));
        Assert.False(Play.Active("WhistleButton"));
        // The next flock appears within 13 seconds of the previous one arriving.
        Play.Run("wait 6");
        Assert.True(Play.Active("Flock(Clone)"));
    }

    [Fact]
    public void WhistleLandsTheFlockAtTheCentre()
    {
        Infinity("StateLevel", 1);
        // The whistle has to be pressed after the flock appears at about 4.1 seconds, and pressing
        // it hides the button.
        Play.Run("wait 4.2", "click WhistleButton", "wait 2");
        Assert.False(Play.Active("WhistleButton"));
        // It heads down for the centre, turns away 100 from it, and makes its pass.
        Transform flock = GameObject.Find("Flock(Clone)").transform;
        // After two seconds the landing flock is already below a height of 45.
        Assert.True(flock.position.y < 45);
        Play.Run("wait 10");
        Assert.False(flock);
        Assert.True(Play.Active("Flock(Clone)"));
    }

    [Fact]
    public void ShotFlockGoesWhenItsLastBirdFallsAndTheNextFollows()
    {
        Infinity("StateLevel", 1);
        // All four flock birds are hit; each falls for about five seconds, so the flock is gone
        // after 5.1 seconds and the next one comes within five more.
        Play.Run("wait 4.1", "hit Flock Duck 1", "hit Flock Duck 2", "hit Flock Duck 3", "hit Flock Crow", "wait 5.1");
        Assert.False(Play.Active("Flock(Clone)"));
        Assert.False(Play.Active("WhistleButton"));
        Play.Run("wait 5");
        Assert.True(Play.Active("Flock(Clone)"));
    }

    [Fact]
    public void HitInfinityDuckScoresAddsTimeAndUnlocksTheNewestStateOnce()
    {
        Infinity("StateLevel", 1, "TotalScore", 10);
        Play.Run("wait 4.1");
        // The score is set to 90 after the start, because starting the scene resets CurrentScore
        // to zero.
        PlayerPrefs.SetInt("CurrentScore", 90);
        // The second hit on the same duck scores nothing: 90 + 15 = 105, and TotalScore 10 + 15 =
        // 25.
        Play.Run("hit Flock Duck 1", "hit Flock Duck 1", "wait 0.1");
        Assert.Equal(105, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal(25, PlayerPrefs.GetInt("TotalScore"));
        // The clock reads later than the "02 : 28" shown at start, although more than four seconds
        // have passed, so the hit added time.
        Assert.Equal("02 : 32", Play.Text("Time"));
        Assert.Equal(1, Variable.InfinityDucksKilled);
        Assert.Equal(1, PlayerPrefs.GetInt("LastStateUnlocked"));
        Assert.True(Play.Active("NewStateUnlocked"));

        // The newest state is now 2: a further duck in state 1 unlocks nothing.
        Play.Run("hit Flock Duck 2");
        // 105 + 15 = 120: the duck still scores, but LastStateUnlocked stays 1.
        Assert.Equal(120, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastStateUnlocked"));
    }

    [Fact]
    public void FourthCrowEndsTheGameThroughTheWarning()
    {
        Infinity("StateLevel", 1);
        // The repeated hit on Crow 1 counts once, so four hits give a counter of 3 and show the
        // warning.
        Play.Run("hit Crow 1", "hit Crow 1", "hit Crow 2", "hit Crow 3");
        Assert.True(Play.Active("WarningInfo"));
        Assert.Equal(3, ActivityCrow.WarningCounter);
        Play.Run("wait 3.1");
        Assert.False(Play.Active("WarningInfo"));

        // The fourth crow resets the counter at once, but the game-over panel only appears between
        // 2.5 and 3.5 seconds later.
        Play.Run("hit Crow 4", "wait 2.5");
        Assert.Equal(0, ActivityCrow.WarningCounter);
        Assert.False(Play.Active("GameOverPanel"));
        Play.Run("wait 1");
        Assert.True(Play.Active("GameOverPanel"));
        Assert.False(Play.Active("WarningInfo"));
        // A time scale of zero freezes the game behind the panel.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartedGameCountsItsWarningsFromZero()
    {
        Infinity("StateLevel", 1);
        Play.Run("wait 4.1", "hit Flock Crow");
        // Two crows, one flock crow and two other birds are hit before the restart, which is
        // reached through the pause menu and followed by 15 seconds of play.
        Play.Run("hit Crow 1", "hit Crow 2", "hit Activity Other 1", "hit Activity Other 2", "click PauseButton", "wait 1", "click RestartButton", "wait 15");
        Play.Run("hit Crow 3", "hit Crow 4", "hit Activity Other 3", "hit Activity Other 4", "wait 4");
        // After the restart only the two crows and two other birds hit since then count, so no
        // counter reaches four, and the flock counter is back at zero.
        Assert.False(Play.Active("GameOverPanel"));
        Assert.Equal(2, ActivityCrow.WarningCounter);
        Assert.Equal(2, Activity.OtherBirdsKilled);
        Assert.Equal(0, InfinityDuck.WarningCounter);
    }

    [Fact]
    public void FourthFlockCrowEndsTheGame()
    {
        Infinity("StateLevel", 1);
        Play.Run("wait 4.1", "hit Flock Crow");
        Assert.True(Play.Active("WarningInfo"));
        Assert.Equal(1, InfinityDuck.WarningCounter);
        // A crow in the flock warns and leaves the score unchanged.
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));

        // Setting the counter to 3 makes the next flock crow the fourth; the 13-second wait lets a
        // new flock arrive.
        InfinityDuck.WarningCounter = 3;
        Play.Run("wait 13", "hit Flock Crow", "wait 0.1");
        Assert.Equal(0, InfinityDuck.WarningCounter);
        Assert.True(Play.Active("GameOverPanel"));
        Assert.False(Play.Active("WarningInfo"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void InGameStateButtonRestartsInfinity()
    {
        Infinity("StateLevel", 1, "LastStateUnlocked", 2, "ReturnCode", 3);
        // One duck, a crow, then a completed ad; with ReturnCode 3 the ad leads to the state
        // selection.
        Play.Run("wait 4.1", "hit Flock Duck 1", "wait 4", "hit Crow 1", "ad");
        Assert.Equal("InfinitySelectionPanel", TransitionManager.CurrentScreen);

        // Choosing state 3 has to reset the score, the crow warnings, the player spot, the crows'
        // positions, the flock, the time scale and the clock.
        Play.Run("click GamePlayState (3)", "wait 0.5");
        Assert.Equal(3, PlayerPrefs.GetInt("StateLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentScore"));
        Assert.Equal(0, ActivityCrow.WarningCounter);
        Assert.True(From("Spot (3)", Player) < 0.01f);
        Assert.True(From("CrowPoint A", GameObject.Find("Crow 2").transform) < 26);
        Assert.False(Play.Active("Flock(Clone)"));
        Assert.True(Play.Active("HudPanel"));
        Assert.False(Play.Active("InfinitySelectionPanel"));
        Assert.Equal(GameScreen.GamePlay, TransitionManager.CurrentScreen);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("02 : 29", Play.Text("Time"));
        // The crow shot before the reset flies again and can be shot again.
        Play.Run("hit Crow 1");
        Assert.Equal(1, ActivityCrow.WarningCounter);
    }

    [Fact]
    public void ActivityDuckOnAMultipleMovesThePlayerAndItsSpawns()
    {
        Infinity("StateLevel", 1);
        // A second bullet passes the dead duck.
        Assert.DoesNotContain("Position Changed", Play.Run("hit Activity Duck 1", "wait 0.1", "hit Activity Duck 1"));
        Assert.Equal(15, PlayerPrefs.GetInt("CurrentScore"));
        Assert.True(From("Spot (1)", Player) < 0.01f);

        // 15 + 15 = 30, a multiple of ten, so the player moves on to spot 2 and time is added.
        Assert.Contains("Position Changed", Play.Run("hit Activity Duck 2", "wait 0.1"));
        Assert.True(From("Spot (2)", Player) < 0.01f);
        Assert.Equal("02 : 44", Play.Text("Time"));
        // BirdGenerator moves it on too, three seconds after the score reached a multiple of ten.
        Play.Run("wait 4");
        Assert.True(From("Spot (3)", Player) < 0.01f);
        GameObject flock = GameObject.Find("Flock(Clone)");
        // The flock now comes from the spawns of state 3, which the player has moved to.
        Assert.True(From("Spawn 3A", flock.transform) < 10 || From("Spawn 3B", flock.transform) < 10);
    }

    [Fact]
    public void BirdsSpeedUpOnScoreAndSpawnACrowWhenDucksAreFull()
    {
        Infinity("StateLevel", 1);
        BirdGenerator generator = GameObject.Find("BirdGenerator").GetComponent<BirdGenerator>();
        // With no ducks allowed, 30 seconds of spawning produce only crows, and the minimum speed
        // stays at 20.
        generator.maxDucks = 0;
        Play.Run("wait 30");
        Assert.False(Play.Active("Bird Duck(Clone)"));
        Assert.True(Play.Active("Bird Crow(Clone)"));
        Assert.Equal(20, generator.minSpeed);

        // The score is written directly, so only the timed step happens: the player moves one
        // spot, and the speed and spawn time change.
        PlayerPrefs.SetInt("CurrentScore", 30);
        Play.Run("wait 3.1");
        // The third argument compares both values rounded to three decimal places.
        Assert.Equal(21.3f, generator.minSpeed, 3);
        Assert.Equal(6.9f, generator.spawnTime, 3);
        Assert.True(From("Spot (2)", Player) < 0.01f);
    }

    [Fact]
    public void BirdDuckAddsTimeOnceAndTheFourthOtherBirdEndsTheGame()
    {
        Infinity("StateLevel", 1);
        // The second hit on the same duck adds no more time.
        Play.Run("wait 60", "hit Bird Duck(Clone)", "hit Bird Duck(Clone)", "wait 0.1");
        Assert.Equal("01 : 36", Play.Text("Time"));
        // A hit bird falls for five seconds before it goes.
        for (int i = 1; i <= 3; i++)
        {
            // Each crow is hit and left to finish its five-second fall; the counter rises by one
            // per crow.
            Play.Run("hit Bird Crow(Clone)", "wait 5.1");
            Assert.Equal(i, Bird.WarningCounter);
        }
        // On the fourth crow the counter is cleared and the game-over panel shows within 0.1
        // second, without the fall.
        Play.Run("hit Bird Crow(Clone)", "wait 0.1");
        Assert.Equal(0, Bird.WarningCounter);
        Assert.True(Play.Active("GameOverPanel"));
    }

    [Fact]
    public void FourthActivityOtherBirdEndsTheGame()
    {
        Infinity("StateLevel", 1);
        Play.Run("hit Activity Other 1", "hit Activity Other 2", "hit Activity Other 3");
        Assert.True(Play.Active("WarningInfo"));
        Assert.False(Play.Active("GameOverPanel"));
        // The fourth other bird replaces the warning with the game-over panel and clears the
        // counter.
        Play.Run("hit Activity Other 4", "wait 0.1");
        Assert.True(Play.Active("GameOverPanel"));
        Assert.False(Play.Active("WarningInfo"));
        Assert.Equal(0, Activity.OtherBirdsKilled);
    }
}
