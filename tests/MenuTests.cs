/*
 * Drives the main menu scene through clicks, key presses, ad completions and purchase approvals,
 * and checks screens, sprites, PlayerPrefs and the lines the host prints. Menu stores the prefs,
 * starts the scene and waits out the splash. StateSelection builds on it to reach the state
 * selection of the jungle map, which other test classes also use. Flows start on the main menu, go
 * through map, weapon and level or state choice, and end on the loading screen; purchase panels
 * and popups branch off these steps. TransitionManager.CurrentScreen tells which screen a flow has
 * reached.
 */
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu scene, S0_MainMenu, driven with the host's commands.</summary>
public class MenuTests
{
    /// <summary>The menu after the splash, with these PlayerPrefs stored.</summary>
    static void Menu(params object[] prefs)
    {
        Play.Start("S0_MainMenu", prefs);
        // The splash is still up after one second and gone after five, so five seconds always
        // reach the main menu.
        Play.Run("wait 5");
    }

    /// <summary>The in-menu state selection: signed in, jungle open, the first weapon taken.</summary>
    internal static void StateSelection(params object[] prefs)
    {
        Menu(prefs);
        // The leaderboard click signs in, which the unlocked jungle requires before it opens. The
        // caller must also store Map2Unlocked, or the jungle click opens the purchase panel
        // instead. The jungle sets the infinity scene, so Weapon1Button leads to the state
        // selection.
        Play.Run("click LeaderboardButton", "wait 1", "click StartButton", "wait 1", "click JungleLocked", "wait 1", "click Weapon1Button", "wait 1");
    }


    [Fact]
    public void SplashGivesWayToTheMainMenuWithCoinsAndScore()
    {
        Play.Start("S0_MainMenu", "TotalCash", 1200, "TotalScore", 340);
        Play.Run("wait 1");
        Assert.True(Play.Active("SplashPanel"));
        Assert.False(Play.Active("MainMenuPanel"));

        // "show" prints the active panels, the texts, and the ad and analytics lines logged so
        // far.
        string printed = Play.Run("wait 4", "show");
        Assert.False(Play.Active("SplashPanel"));
        Assert.Contains("panels: MainMenuPanel\n", printed);
        Assert.Contains("texts: Coins = 1200, Score = 340", printed);
        Assert.Contains("Ads: banner shown", printed);
        Assert.Contains("Ads: interstitial loaded", printed);
        Assert.Contains("Analytics: Main Menu", printed);
    }

    [Fact]
    public void BackKeyFollowsTheRuleOfTheCurrentScreen()
    {
        Menu();
        // From the map selection, Escape goes back to the main menu; from the main menu, Escape
        // opens the exit panel.
        Play.Run("click StartButton", "wait 1", "key Escape");
        Assert.Equal("MainMenuPanel", TransitionManager.CurrentScreen);
        Assert.True(Play.Active("MainMenuPanel"));
        Play.Run("key Escape");
        Assert.True(Play.Active("ExitPanel"));
        Assert.False(Play.Active("MainMenuPanel"));
    }

    [Fact]
    public void SoundButtonTogglesTheSoundPrefAndVolume()
    {
        Menu();
        // The first click sets the Sound pref to 1 and the volume to 1; the second sets both to 0.
        Play.Run("click SoundButton", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, AudioListener.volume);
        Play.Run("click SoundButton", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void RateAndMoreOpenTheStoreTwitterOnlyClicks()
    {
        Menu();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Play.Run("click RateButton", "wait 1"));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/dev?id=", Play.Run("click MoreButton", "wait 1"));
        // The Twitter button is clickable but opens no URL, and the menu stays up.
        Assert.DoesNotContain("OpenURL", Play.Run("click TwitterButton", "wait 1"));
        Assert.True(Play.Active("MainMenuPanel"));
    }

    [Fact]
    public void ExitAsksAndYesQuits()
    {
        Menu();
        Play.Run("click ExitButton", "wait 1");
        Assert.True(Play.Active("ExitPanel"));
        // "No" closes the exit panel; only "Yes" makes the host print Application.Quit.
        Play.Run("click NoButton", "wait 1");
        Assert.True(Play.Active("MainMenuPanel"));
        Assert.False(Play.Active("ExitPanel"));
        Assert.Contains("Application.Quit", Play.Run("click ExitButton", "wait 1", "click YesButton", "wait 1"));
    }

    [Fact]
    public void StartShowsTheMapsWithCoinsAndTheJungleLock()
    {
        Menu("TotalCash", 700);
        Play.Run("click StartButton", "wait 1");
        Assert.Equal("MapSelectionPanel", TransitionManager.CurrentScreen);
        Assert.Equal("700", Play.Text("Coins"));
        // A locked jungle shows its locked sprite, and its button transition is turned off.
        Assert.Equal("JungleLocked", Play.Sprite("JungleLocked"));
        Assert.False(GameObject.Find("JungleLocked").GetComponent<ButtonTransition>().useTransition);
    }

    [Fact]
    public void LakeChoosesTheWaveMode()
    {
        Menu();
        Play.Run("click StartButton", "wait 1", "click LakeUnlocked", "wait 1");
        Assert.Equal("WeaponSelectionPanel", TransitionManager.CurrentScreen);
        // Lake stores the wave-mode scene and leads to the weapon choice.
        Assert.Equal("S1_WaveMode", PlayerPrefs.GetString("CurrentScene"));
    }

    [Fact]
    public void JungleIsBoughtWithFourThousandCoins()
    {
        Menu("TotalCash", 4500);
        Play.Run("click StartButton", "wait 1", "click JungleLocked", "wait 1");
        Assert.True(Play.Active("MapPurchasePanel"));
        // Opening the purchase panel alone must not show the not-enough-coins popup.
        Assert.False(Play.Active("CoinsPopup"));

        Play.Run("click CoinMapButton", "wait 1");
        // 4500 − 4000 = 500 coins. Buying the jungle also unlocks the second weapon with a clip of
        // 100.
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Map2Unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Unlocked"));
        Assert.Equal(100, PlayerPrefs.GetInt("AmmoClip"));
        Assert.Equal("MapSelectionPanel", TransitionManager.CurrentScreen);
        Assert.Equal("500", Play.Text("Coins"));
        // The button keeps its name but now shows the unlocked sprite.
        Assert.Equal("JungleUnlockedOff", Play.Sprite("JungleLocked"));
    }

    [Fact]
    public void JungleIsRefusedBelowFourThousandCoins()
    {
        Menu("TotalCash", 3999);
        Play.Run("click StartButton", "wait 1", "click JungleLocked", "wait 1", "click CoinMapButton", "wait 1");
        // 3999 is one coin short: the popup shows over the purchase panel and the key is never
        // written.
        Assert.True(Play.Active("CoinsPopup"));
        Assert.True(Play.Active("MapPurchasePanel"));
        Assert.Equal(3999, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(PlayerPrefs.HasKey("Map2Unlocked"));
    }

    [Fact]
    public void UnlockedJungleAsksForTheSignInFirst()
    {
        Menu("Map2Unlocked", 1);
        Play.Run("click StartButton", "wait 1", "click JungleLocked", "wait 1");
        // An unlocked jungle first asks for sign-in; after it, the same button leads to the weapon
        // choice with the infinity scene stored.
        Assert.Equal("LoginPopupPanel", TransitionManager.CurrentScreen);
        Assert.Contains("signed in", Play.Run("click LoginButton", "wait 1"));
        Assert.Equal("MapSelectionPanel", TransitionManager.CurrentScreen);
        Play.Run("click JungleLocked", "wait 1");
        Assert.Equal("WeaponSelectionPanel", TransitionManager.CurrentScreen);
        Assert.Equal("S2_InfinityMode", PlayerPrefs.GetString("CurrentScene"));
    }

    [Fact]
    public void WeaponOneOpensTheSelectionOfTheChosenMode()
    {
        Menu("CurrentWeapon", 1, "CurrentScene", "S2_InfinityMode");
        // Lake overwrites the stored infinity scene, so the first weapon opens the wave selection
        // and sets CurrentWeapon back to 0.
        Play.Run("click StartButton", "wait 1", "click LakeUnlocked", "wait 1", "click Weapon1Button", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentWeapon"));
        Assert.Equal("WaveSelectionPanel", TransitionManager.CurrentScreen);
    }

    [Fact]
    public void WeaponTwoIsBoughtWithTwoThousandCoinsThenChosen()
    {
        Menu("TotalCash", 2000);
        Play.Run("click StartButton", "wait 1", "click LakeUnlocked", "wait 1", "click Weapon2Locked", "wait 1");
        Assert.Equal("WeaponPurchasePanel", TransitionManager.CurrentScreen);
        Play.Run("click CoinWeaponButton", "wait 1");
        // Exactly 2000 coins are enough and leave 0.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Unlocked"));
        Assert.Equal(100, PlayerPrefs.GetInt("AmmoClip"));
        Assert.Equal("Weapon2UnlockedOff", Play.Sprite("Weapon2Locked"));

        // Once bought, the same button chooses weapon 1 and goes on to the wave selection.
        Play.Run("click Weapon2Locked", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentWeapon"));
        Assert.Equal("WaveSelectionPanel", TransitionManager.CurrentScreen);
    }

    [Fact]
    public void WeaponTwoIsRefusedBelowTwoThousandCoins()
    {
        Menu("TotalCash", 1999);
        Play.Run("click StartButton", "wait 1", "click LakeUnlocked", "wait 1", "click Weapon2Locked", "wait 1", "click CoinWeaponButton", "wait 1");
        Assert.True(Play.Active("CoinsPopup"));
        // 1999 coins get the popup, and nothing is spent or unlocked.
        Assert.Equal(1999, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(PlayerPrefs.HasKey("Weapon2Unlocked"));
    }

    [Fact]
    public void RealMoneyPurchasesAreUnpaidAndUnlockNothing()
    {
        Menu();
        Play.Run("click StartButton", "wait 1", "click JungleLocked", "wait 1");
        // Real-money buttons only print the product as unpaid; neither unlock is written and
        // no_ads stays 0.
        Assert.Contains("duck_hunting_jungle_location (unpaid)", Play.Run("click PurchaseMapButton", "wait 1"));
        Assert.Contains("duck_hunting_multi_shot_gun (unpaid)", Play.Run("click BackButton", "wait 1", "click LakeUnlocked", "wait 1", "click Weapon2Locked", "wait 1", "click PurchaseWeaponButton", "wait 1"));
        Assert.False(PlayerPrefs.HasKey("Map2Unlocked"));
        Assert.False(PlayerPrefs.HasKey("Weapon2Unlocked"));
        Assert.Equal(0, PlayerPrefs.GetInt("no_ads"));
    }

    [Fact]
    public void ApprovedMapPurchaseUnlocksAndReloadsThePanel()
    {
        Menu("TotalCash", 300);
        Play.Run("click StartButton", "wait 1", "click JungleLocked", "wait 1");
        // An approval made from outside the menu is handled within the next second, while the
        // purchase panel is still open.
        GoogleIAB.ApproveForTest("duck_hunting_jungle_location");
        string printed = Play.Run("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Map2Unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Unlocked"));
        Assert.Equal(100, PlayerPrefs.GetInt("AmmoClip"));
        // The map purchase also turns on no_ads, and the banner is hidden.
        Assert.Equal(1, PlayerPrefs.GetInt("no_ads"));
        Assert.Contains("Ads: banner hidden", printed);
        Assert.Equal("MapPurchasePanel", TransitionManager.CurrentScreen);
        // Coins stay at 300: the approved purchase costs none.
        Assert.Equal("300", Play.Text("Coins"));
        // The jungle image is read through the panel's own MapUnlocking reference.
        Assert.Equal("JungleUnlockedOff", GameObject.Find("MapPurchasePanel").GetComponent<MapUnlocking>().jungle.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void WaveButtonsFollowTheLastUnlockedLevel()
    {
        Menu("LastLevelUnlocked", 2, "CurrentScene", "S1_WaveMode");
        Play.Run("click StartButton", "wait 1", "click LakeUnlocked", "wait 1", "click Weapon1Button", "wait 1");
        // With LastLevelUnlocked at 2, waves 2 and 3 are open and wave 4 is locked. Only wave 3,
        // the first one past the stored level, animates.
        Assert.Equal("Wave2Off", Play.Sprite("Wave2"));
        Assert.Equal("Wave3Off", Play.Sprite("Wave3"));
        Assert.True(GameObject.Find("Wave3").GetComponent<Animator>().enabled);
        Assert.False(GameObject.Find("Wave2").GetComponent<Animator>().enabled);
        Assert.Equal("Wave4Locked", Play.Sprite("Wave4"));

        // A locked wave shows its info and stores no WaveLevel.
        Play.Run("click Wave4", "wait 1");
        Assert.True(Play.Active("LockedWaveInfo"));
        Assert.False(PlayerPrefs.HasKey("WaveLevel"));

        // An open wave stores its number and goes to loading.
        Play.Run("click Wave3", "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("WaveLevel"));
        Assert.Equal("LoadingPanel", TransitionManager.CurrentScreen);
    }

    [Fact]
    public void StateButtonsFollowTheLastUnlockedState()
    {
        StateSelection("LastStateUnlocked", 2, "Map2Unlocked", 1);
        Assert.Equal("InfinitySelectionPanel", TransitionManager.CurrentScreen);
        // As with waves, states up to one past LastStateUnlocked are shown, and only that last
        // one, state 3, animates its name.
        Assert.True(Play.Active("State (2)"));
        Assert.False(GameObject.Find("State (2)").transform.FindChild("Name").GetComponent<Animator>().enabled);
        Assert.True(GameObject.Find("State (3)").transform.FindChild("Name").GetComponent<Animator>().enabled);
        Assert.False(Play.Active("State (4)"));

        Play.Run("click State (3)", "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("StateLevel"));
        Assert.Equal("LoadingPanel", TransitionManager.CurrentScreen);
    }

    [Fact]
    public void LockedLateStateShowsItsInfo()
    {
        StateSelection("LastStateUnlocked", 52, "Map2Unlocked", 1);
        // The test sets a locked sprite on state 40 although 52 states are unlocked, and the click
        // then shows the locked info. The button's sprite, not the pref, decides, as state 41
        // opens normally.
        GameObject.Find("State (40)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/State (40)Locked");
        Play.Run("click State (40)", "wait 1");
        Assert.True(Play.Active("LockedStateInfo"));
        Assert.False(PlayerPrefs.HasKey("StateLevel"));
        Play.Run("click State (41)", "wait 1");
        Assert.Equal(41, PlayerPrefs.GetInt("StateLevel"));
    }

    [Fact]
    public void LoadingRisesToAHundredThenLoadsTheScene()
    {
        Menu("CurrentScene", "S1_WaveMode");
        Play.Run("click StartButton", "wait 1", "click LakeUnlocked", "wait 1", "click Weapon1Button", "wait 1", "click Wave1", "wait 1");
        // The loading text starts with an integer percentage.
        int first = int.Parse(Play.Text("LoadingText").Split(' ')[0]);
        Play.Run("wait 1");
        int second = int.Parse(Play.Text("LoadingText").Split(' ')[0]);
        Assert.True(second > first && first > 0, first + " then " + second);
        // The bar's fill has to match the shown percentage divided by 100 within 0.01.
        Assert.InRange(GameObject.Find("LoadingBar").GetComponent<Image>().fillAmount - second / 100f, 0, 0.01f);

        // Within 25 more seconds loading finishes, the wave scene becomes active and the screen is
        // GamePlay.
        Play.Run("wait 25");
        Assert.Equal("S1_WaveMode", Engine.ActiveScene);
        Assert.Equal("GamePlay", TransitionManager.CurrentScreen);
    }

    [Fact]
    public void LeaderboardSignsInFirstThenShows()
    {
        // The ShowLeaderboard pref makes the scene sign in on start.
        Play.Start("S0_MainMenu", "ShowLeaderboard", 1);
        Assert.True(PlayGameServices.isSignedIn());
        // Menu starts the scene again; the first leaderboard click then prints a sign-in line, and
        // only the second shows the leaderboards.
        Menu();
        Assert.Contains("signed in", Play.Run("click LeaderboardButton", "wait 1"));
        Assert.Contains("showing the leaderboards", Play.Run("click LeaderboardButton", "wait 1"));
    }

    [Fact]
    public void FacebookShareRewardsCoins()
    {
        Menu("TotalCash", 50);
        // The FBIntegration of the scene before is gone and answers no more.
        Play.Run("scene S0_MainMenu", "wait 5");
        bool posted = false;
        GameObject.Find("FBIntegration").GetComponent<FBIntegration>().PostSucceeded += (sender, e) => posted = true;
        Assert.Contains("Facebook login", Play.Run("click FacebookButton", "wait 1"));
        // A successful share adds 100 coins to the 50 stored and raises PostSucceeded.
        Assert.Equal(150, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(posted);
    }

    [Theory]
    [InlineData(0, "LoadingPanel")]
    [InlineData(1, "WaveSelectionPanel")]
    [InlineData(3, "InfinitySelectionPanel")]
    public void CompletedAdRoutesByReturnCode(int code, string screen)
    {
        Menu("ReturnCode", code, "CurrentScene", "S1_WaveMode");
        Play.Run("ad", "wait 1");
        Assert.Equal(screen, TransitionManager.CurrentScreen);
        // A nonzero code returns to a selection screen over the HUD. Code 0 goes to loading, using
        // the stored CurrentScene as the scene to load.
        Assert.Equal(code != 0, Play.Active("HudPanel"));
        if (code == 0) Assert.Equal("S1_WaveMode", GameObject.Find("LoadingPanel").GetComponent<Loading>().sceneName);
    }

    [Fact]
    public void CompletedAdWithReturnCodeTwoEndsTheGame()
    {
        Menu("ReturnCode", 2);
        Play.Run("ad");
        // Code 2 ends the game and freezes time.
        Assert.True(TransitionManager.Finished);
        Assert.Equal(0, Time.timeScale);
    }
}
