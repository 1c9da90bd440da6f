using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashGivesWayToTheMainMenuWithCoinsAndScore()
    {
        Play.Start("S0_MainMenu", "TotalCash", 1200, "TotalScore", 340);
        Play.Run("wait 1");
        Assert.True(Play.Active("SplashPanel"));
        Assert.False(Play.Active("MainMenuPanel"));

        string printed = Play.Run("wait 4", "show");
        Assert.False(Play.Active("SplashPanel"));
        Assert.Contains("panels: MainMenuPanel\n", printed);
        Assert.Contains("texts: Coins = 1200, Score = 340", printed);
        Assert.Contains("Ads: banner shown", printed);
        Assert.Contains("Ads: interstitial loaded", printed);
        Assert.Contains("Analytics: Main Menu", printed);
    }

    [Fact]
    public void JungleIsBoughtWithFourThousandCoins()
    {
        Play.Start("S0_MainMenu", "TotalCash", 4500);
        Play.Run("wait 5", "click StartButton", "wait 1", "click JungleLocked", "wait 1");
        Assert.True(Play.Active("MapPurchasePanel"));
        Assert.False(Play.Active("CoinsPopup"));

        Play.Run("click CoinMapButton", "wait 1");
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Map2Unlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Unlocked"));
        Assert.Equal(100, PlayerPrefs.GetInt("AmmoClip"));
        Assert.Equal("MapSelectionPanel", TransitionManager.CurrentScreen);
        Assert.Equal("500", Play.Text("Coins"));
        Assert.Equal("JungleUnlockedOff", GameObject.Find("JungleLocked").GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    [Fact]
    public void JungleIsRefusedBelowFourThousandCoins()
    {
        Play.Start("S0_MainMenu", "TotalCash", 3999);
        Play.Run("wait 5", "click StartButton", "wait 1", "click JungleLocked", "wait 1", "click CoinMapButton", "wait 1");
        Assert.True(Play.Active("CoinsPopup"));
        Assert.True(Play.Active("MapPurchasePanel"));
        Assert.Equal(3999, PlayerPrefs.GetInt("TotalCash"));
        Assert.False(PlayerPrefs.HasKey("Map2Unlocked"));
    }
}
