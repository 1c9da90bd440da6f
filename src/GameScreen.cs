/*
 * Holds the scene object names that TransitionManager calls use to find screens, so renaming a
 * panel in the scene means changing its string here.
 */
using UnityEngine;

public class GameScreen
{
    public static string Splash = "SplashPanel";
    public static string Exit = "ExitPanel";
    public static string MainMenu = "MainMenuPanel";
    public static string MapSelection = "MapSelectionPanel";
    public static string MapPurchase = "MapPurchasePanel";
    public static string LoginPopup = "LoginPopupPanel";
    public static string WeaponSelection = "WeaponSelectionPanel";
    public static string WeaponPurchase = "WeaponPurchasePanel";
    public static string WaveSelection = "WaveSelectionPanel";
    public static string InfinitySelection = "InfinitySelectionPanel";
    public static string Loading = "LoadingPanel";
    /// <summary>
    /// This one has no Panel suffix; GamePlay.Start stores it in TransitionManager.CurrentScreen.
    /// </summary>
    public static string GamePlay = "GamePlay";
    public static string Hud = "HudPanel";
    public static string Bullet = "BulletPurchasePanel";

    /// <summary>
    /// These are static fields rather than constants, so any code can reassign them at run time.
    /// </summary>
    public static string Paused = "PausedPanel";
    public static string GameOver = "GameOverPanel";
    public static string Completed = "GameCompletedPanel";
}
