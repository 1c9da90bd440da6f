/*
 * Checks the smaller pieces around the scene jobs: developer and unlock keys that write
 * PlayerPrefs, the event system checker, the reset key, the alpha click mask, the wave reset, the
 * save path, the volume and the decoy turn. Each test starts from Play.Start, which restores game
 * statics, engine state and PlayerPrefs, so no test depends on an earlier one. Play.Run drives the
 * input commands and fails the test on any logged script error.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The parts beside the jobs of one scene: the unlock keys, Developer, EventSystemChecker,
/// ForcedReset, AlphaButtonClickMask, WavePoint.Reset, the save path, the volume and DuckRotation.</summary>
public class OtherTests
{
    [Fact]
    public void UnlockPanelKeysRaiseTheLastUnlocked()
    {
        // The clicks walk from the main menu through the leaderboard, start, lake and first weapon
        // screens before Insert is pressed there. Insert raises LastLevelUnlocked by one, 1 to 2,
        // and F12 then sets it to 6 while LastStateUnlocked stays 1.
        Play.Start("S0_MainMenu", "LastLevelUnlocked", 1, "LastStateUnlocked", 1, "Map2Unlocked", 1);
        Play.Run("wait 5", "click LeaderboardButton", "wait 1", "click StartButton", "wait 1", "click LakeUnlocked", "wait 1", "click Weapon1Button", "wait 1", "key Insert");
        Assert.Equal(2, PlayerPrefs.GetInt("LastLevelUnlocked"));
        Play.Run("key F12");
        Assert.Equal(6, PlayerPrefs.GetInt("LastLevelUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastStateUnlocked"));

        // Two Escapes back out, and the jungle path ends on InfinitySelectionPanel, where the same
        // keys act on LastStateUnlocked instead: Insert takes it from 1 to 2 and F12 to 52.
        Play.Run("key Escape", "wait 1", "key Escape", "wait 1", "click JungleLocked", "wait 1", "click Weapon1Button", "wait 1", "key Insert");
        Assert.Equal("InfinitySelectionPanel", TransitionManager.CurrentScreen);
        Assert.Equal(2, PlayerPrefs.GetInt("LastStateUnlocked"));
        Play.Run("key F12");
        Assert.Equal(52, PlayerPrefs.GetInt("LastStateUnlocked"));
    }

    [Fact]
    public void DeveloperKeysGiveCoinsUnlockAndClear()
    {
        // TotalCash starts at 5 and a first Developer sets it to 9000. A second Developer, added
        // after TotalCash is set to 100, leaves it at 100, so the grant is not repeated within one
        // run.
        Play.Start("S0_MainMenu", "TotalCash", 5);
        new GameObject("Developer").AddComponent<Developer>();
        Play.Run("wait 0.1");
        Assert.Equal(9000, PlayerPrefs.GetInt("TotalCash"));
        PlayerPrefs.SetInt("TotalCash", 100);
        new GameObject("Developer 2").AddComponent<Developer>();
        Play.Run("wait 0.1");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCash"));

        // Key C brings the coins back to 9000, Insert prints its message and sets both
        // Map2Unlocked and Weapon2Unlocked to 1, and Delete prints its message and removes the
        // TestingCoins key.
        Play.Run("key C");
        Assert.Equal(9000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Contains("Map 2 Unlocked!", Play.Run("key Insert"));
        Assert.Equal(1, PlayerPrefs.GetInt("Map2Unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Unlocked"));
        Assert.Contains("Memory Card Cleared!", Play.Run("key Delete"));
        Assert.False(PlayerPrefs.HasKey("TestingCoins"));
    }

    [Fact]
    public void EventSystemCheckerAddsOneOnlyWhenNoneExists()
    {
        Play.Start("S0_MainMenu");
        // The main menu already holds exactly one EventSystem whose StandaloneInputModule is
        // forced active, so the checker added afterwards must not create a second one.
        EventSystem[] systems = Object.FindObjectsOfType<EventSystem>();
        Assert.Single(systems);
        Assert.True(systems[0].GetComponent<StandaloneInputModule>().forceModuleActive);
        new GameObject("Checker").AddComponent<EventSystemChecker>();
        Play.Run("wait 0.1");
        Assert.Single(Object.FindObjectsOfType<EventSystem>());
    }

    [Fact]
    public void ForcedResetReloadsTheScene()
    {
        // With WavePoints stored as 0, the hit duck is gone after 3.1 seconds and returns once the
        // ResetObject key reloads the same scene.
        Play.Start("scen", "WavePoints", 0);
        Play.Run("hit Duck 1-1", "wait 3.1");
        Assert.False(Play.Active("Duck 1-1"));
        Play.Run("key ResetObject", "wait 0.1");
        Assert.Equal("scen", Engine.ActiveScene);
        Assert.True(Play.Active("Duck 1-1"));
    }

    [Fact]
    public void BlankArtLetsTheClickThroughTheAlphaMask()
    {
        Play.Start("S0_MainMenu");
        Play.Run("wait 5");
        // The mask is added to StartButton before its sprite is swapped to StartButtonOff, and the
        // test expects the mask to refuse a raycast at 700, 240 on that art.
        AlphaButtonClickMask mask = GameObject.Find("StartButton").AddComponent<AlphaButtonClickMask>();
        GameObject.Find("StartButton").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/StartButtonOff");
        Play.Run("wait 0.1");
        Assert.False(mask.IsRaycastLocationValid(new Vector2(700, 240), null));
    }

    [Fact]
    public void WavePointResetPutsItsDucksBack()
    {
        Play.Start("S1_WaveMode", "WaveLevel", 1);
        Play.Run("hit Duck 1-2", "wait 3.1");
        // The hit duck ends inactive with gravity on. After it is turned 90 degrees, ResetWave1
        // must make it active again, switch gravity off and bring its yaw back to 0 within three
        // decimals.
        GameObject duck = GameObject.Find("WavePoint1").transform.FindChild("Duck 1-2").gameObject;
        Assert.False(duck.activeSelf);
        Assert.True(duck.GetComponent<Rigidbody>().useGravity);
        duck.transform.rotation = Quaternion.Euler(0, 90, 0);
        GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave1();
        Assert.True(duck.activeSelf);
        Assert.False(duck.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(0, duck.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void SavePathVolumeAndDecoyTurn()
    {
        // GetSavePath joins the file name to the current directory, and UpdateVolume writes
        // straight to AudioListener.volume. Both are checked before any scene is started here.
        Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "save.dat"), TransitionManager.GetSavePath("save.dat"));
        TransitionManager.UpdateVolume(0.25f);
        Assert.Equal(0.25f, AudioListener.volume);

        Play.Start("S2_InfinityMode", "StateLevel", 1);
        Play.Run("wait 2");
        // The Decoy's local yaw must equal 30 degrees per second of Time.time, within two
        // decimals; for example, 60 if Time.time reads 2.
        Assert.Equal(30 * Time.time, GameObject.Find("Decoy").transform.localEulerAngles.y, 2);
    }
}
