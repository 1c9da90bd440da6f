/*
 * Builds each scene's objects in code: Register ties every scene name to a builder method, and the
 * builders share the static canvas, handler and analytics fields. Base must run first in a build,
 * since it sets those fields that Panel, Button, MainMenuScene and PlayScene then read.
 * MainMenuScene adds the menu panels, the selection panels and the play panels, all hidden except
 * the main menu. WavePanel and StatePanel make numbered buttons from a name prefix, so their names
 * must match what the unlocking scripts and the handler expect.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Builds, in code, the objects of each scene that the game's scripts look up or a job
    /// needs: no art and no level design. Objects start active or hidden as the game expects after a
    /// load.</summary>
    public static partial class Scenes
    {
        /// <summary>
        /// Every Panel is parented here, so Base must have set it in the same build; otherwise
        /// panels land under the previous scene's canvas or, if it is null, at the root.
        /// </summary>
        static GameObject canvas;
        /// <summary>
        /// Replaced by each Base; OldPlayScene sets it directly instead, because it builds no Base.
        /// </summary>
        static Transition handler;
        /// <summary>
        /// Set by Base and handed to MainMenu and to GamePlay in PlayScene.
        /// </summary>
        static GoogleAnalyticsV3 analytics;

        public static void Register()
        {
            Engine.RegisterScene("S0_MainMenu", MainMenuScene);
            Engine.RegisterScene("S1_WaveMode", WaveScene);
            Engine.RegisterScene("S2_InfinityMode", InfinityScene);
            Engine.RegisterScene("menu", OldMenuScene);
            // "scen" and "scen 1" are two names for the same builder, so either name passed to the
            // scene command builds the same objects.
            Engine.RegisterScene("scen", OldPlayScene);
            Engine.RegisterScene("scen 1", OldPlayScene);
        }

        /// <summary>
        /// The parent is set before SetActive, so a child made active under a hidden parent still
        /// stays hidden until the parent is shown, as with the Bullets label inside the hidden
        /// BulletsPanel.
        /// </summary>
        static GameObject Make(string name, GameObject parent, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            // Inactive objects are invisible to GameObject.Find, so Commands.Click and Hit report
            // them as missing until the game shows them.
            go.SetActive(active);
            return go;
        }

        static Text Label(string name, GameObject parent) { return Make(name, parent).AddComponent<Text>(); }

        /// <summary>A UI button whose click goes to the scene's ButtonHandler with its own name; with
        /// transition, it carries a ButtonTransition.</summary>
        static GameObject Button(string name, GameObject parent, bool transition = false, bool useTransition = true)
        {
            GameObject go = Make(name, parent);
            go.AddComponent<Image>();
            // Copying the field into a local makes the lambda keep this scene's handler; capturing
            // the static field directly would send clicks to whichever handler the latest build
            // set.
            Transition target = handler;
            // The handler receives only the name, so same-named buttons on different panels, such
            // as each BackButton or MenuButton, send the same click.
            go.AddComponent<Button>().onClick.AddListener(() => target.Click(name));
            // useTransition is read only when transition is true; WavePanel and StatePanel pass
            // false to keep their start sprite.
            if (transition) go.AddComponent<ButtonTransition>().useTransition = useTransition;
            return go;
        }

        /// <summary>
        /// Panels start hidden unless asked; only MainMenu and the play scene's Hud are built
        /// active.
        /// </summary>
        static GameObject Panel(string name, bool active = false) { return Make(name, canvas, active); }

        static GameObject CoinPanel(string name)
        {
            GameObject panel = Panel(name);
            // Each coin panel gets its own Coins label, under the panel.
            panel.AddComponent<CoinReload>().coins = Label("Coins", panel);
            return panel;
        }

        /// <summary>A hidden message that hides itself again after its lifeTime.</summary>
        static GameObject Message(string name, GameObject parent)
        {
            GameObject message = Make(name, parent, false);
            message.AddComponent<FadeOut>();
            return message;
        }

        static ScreenInfo Rule(string name, string to)
        {
            // Both the screen and its back target are looked up under Canvas, the name Base gives
            // the canvas object.
            return new ScreenInfo { name = name, parentName = "Canvas", to = to, toParentName = "Canvas" };
        }

        /// <summary>What every scene has, since the game may start in any: the TransitionManager with
        /// the back rules, the ButtonHandler, the Canvas, billing, ads, analytics, leaderboard,
        /// Facebook and the event system check. Where objects are kept from an earlier scene, those
        /// win and these remove themselves.</summary>
        static void Base(bool splash)
        {
            TransitionManager manager = Make("TransitionManager", null).AddComponent<TransitionManager>();
            // Each rule pairs a screen with where back leads: WavePurchase-style chains run back
            // one step, e.g. WaveSelection to WeaponSelection to MapSelection to MainMenu, and
            // MainMenu and Exit lead to each other.
            manager.screenList.AddRange(new[] {
                Rule(GameScreen.MainMenu, GameScreen.Exit),
                Rule(GameScreen.Exit, GameScreen.MainMenu),
                Rule(GameScreen.MapSelection, GameScreen.MainMenu),
                Rule(GameScreen.MapPurchase, GameScreen.MapSelection),
                Rule(GameScreen.LoginPopup, GameScreen.MapSelection),
                Rule(GameScreen.WeaponSelection, GameScreen.MapSelection),
                Rule(GameScreen.WeaponPurchase, GameScreen.WeaponSelection),
                Rule(GameScreen.WaveSelection, GameScreen.WeaponSelection),
                Rule(GameScreen.InfinitySelection, GameScreen.WeaponSelection),
            });
            manager.currentScreen = GameScreen.MainMenu;
            manager.handleBack = true;
            // True only from MainMenuScene; PlayScene calls Base(false), so play scenes skip the
            // splash.
            manager.isSplash = splash;
            manager.splashParent = "Canvas";
            manager.splashName = GameScreen.Splash;
            manager.trigger = GameScreen.MainMenu;

            GameObject buttonHandler = Make("ButtonHandler", null);
            buttonHandler.AddComponent<AudioSource>();
            handler = buttonHandler.AddComponent<Transition>();
            handler.buttonPath = "Sprite/";
            handler.animDelay = 0.1f;
            handler.triggerDelay = 0.1f;

            // Made after the manager but before any panel, which all need it as parent.
            canvas = Make("Canvas", null);

            SimpleGoogleAdmobScript admob = Make("SimpleGoogleAdmobScript", null).AddComponent<SimpleGoogleAdmobScript>();
            analytics = Make("GoogleAnalyticsV3", null).AddComponent<GoogleAnalyticsV3>();
            LeaderboardIntegration leaderboard = Make("LeaderboardIntegration", null).AddComponent<LeaderboardIntegration>();

            InAppPurchase purchase = Make("InAppPurchase", null).AddComponent<InAppPurchase>();
            purchase.skus = new[] { "duck_hunting_jungle_location", "duck_hunting_multi_shot_gun", "duck_hunting_multi_shot_gun_bullets" };

            Google google = Make("Google", null).AddComponent<Google>();
            google.admob = admob;
            google.leaderboard = leaderboard;

            FBIntegration facebook = Make("FBIntegration", null).AddComponent<FBIntegration>();
            facebook.facebookTitle = "Share the hunt";
            facebook.description = "Shoot the ducks, spare the crows.";
            facebook.rateUsLink = "https://play.google.com/store/apps/details?id=com.example.duckhunting";
            facebook.coinData = "TotalCash";
            // coinData names the stored coin key that the reward of 100 is added to.
            facebook.coinReward = 100;

            Make("EventSystemChecker", null).AddComponent<EventSystemChecker>();
            Make("ShowLeaderboardScript", null).AddComponent<ShowLeaderboardScript>();
        }

        /// <summary>The panels that open from play: loading, game over (which shows the leaderboard
        /// after a delay), completed, paused, bullets.</summary>
        static void PlayPanels()
        {
            GameObject loading = Panel(GameScreen.Loading);
            Loading load = loading.AddComponent<Loading>();
            load.loadingText = Label("LoadingText", loading);
            load.loadingBar = Make("LoadingBar", loading).AddComponent<Image>();

            GameObject gameOver = Panel(GameScreen.GameOver);
            // Delay of 2 for the game over panel's Invoker.
            gameOver.AddComponent<Invoker>().delay = 2;
            Button("RestartButton", gameOver);
            Button("MenuButton", gameOver);

            GameObject completed = Panel(GameScreen.Completed);
            Button("MenuButton", completed);

            GameObject paused = CoinPanel(GameScreen.Paused);
            Button("ResumeButton", paused);
            Button("RestartButton", paused);
            Button("MenuFromPauseButton", paused);

            GameObject bullets = CoinPanel(GameScreen.Bullet);
            Button("BuyBulletsButton", bullets);
            Button("500Button", bullets);
            Button("GunSwitchButton", bullets);
            Message("CoinsPopup", bullets);
        }

        static void MainMenuScene()
        {
            // The only caller passing true, matching the Splash panel built next.
            Base(true);

            Panel(GameScreen.Splash);
            GameObject main = Panel(GameScreen.MainMenu, true);
            MainMenu menu = main.AddComponent<MainMenu>();
            menu.coins = Label("Coins", main);
            menu.score = Label("Score", main);
            menu.analytics = analytics;
            foreach (string name in new[] { "StartButton", "ExitButton", "SoundButton", "RateButton", "MoreButton", "TwitterButton", "LeaderboardButton" })
                Button(name, main);
            // Found by name right after Base made it active in this build.
            FBIntegration facebook = GameObject.Find("FBIntegration").GetComponent<FBIntegration>();
            // This button ends up with two listeners: the handler's Click from Button, then
            // OpenFacebook, run in that order.
            Button("FacebookButton", main).GetComponent<Button>().onClick.AddListener(facebook.OpenFacebook);

            GameObject exit = Panel(GameScreen.Exit);
            Button("YesButton", exit);
            Button("NoButton", exit);

            GameObject maps = CoinPanel(GameScreen.MapSelection);
            Button("LakeUnlocked", maps);
            // The same JungleLocked object is given to both MapUnlocking components, so either
            // panel's script updates one button.
            GameObject jungle = Button("JungleLocked", maps, true);
            Button("BackButton", maps);
            maps.AddComponent<MapUnlocking>().jungle = jungle;

            GameObject mapPurchase = CoinPanel(GameScreen.MapPurchase);
            mapPurchase.AddComponent<MapUnlocking>().jungle = jungle;
            Button("PurchaseMapButton", mapPurchase);
            Button("CoinMapButton", mapPurchase);
            Button("BackButton", mapPurchase);
            Message("CoinsPopup", mapPurchase);

            GameObject login = CoinPanel(GameScreen.LoginPopup);
            Button("LoginButton", login);
            Button("BackButton", login);

            GameObject weapons = CoinPanel(GameScreen.WeaponSelection);
            Button("Weapon1Button", weapons);
            // As with the jungle map, both WeaponUnlocking components share this one button.
            GameObject weapon2 = Button("Weapon2Locked", weapons, true);
            Button("BackButton", weapons);
            weapons.AddComponent<WeaponUnlocking>().weapon2 = weapon2;

            GameObject weaponPurchase = CoinPanel(GameScreen.WeaponPurchase);
            weaponPurchase.AddComponent<WeaponUnlocking>().weapon2 = weapon2;
            Button("PurchaseWeaponButton", weaponPurchase);
            Button("CoinWeaponButton", weaponPurchase);
            Button("BackButton", weaponPurchase);
            Message("CoinsPopup", weaponPurchase);

            // Prefix "Wave" yields Wave1 to Wave6; the play scene passes "GamePlayWave", giving
            // GamePlayWave1 and so on.
            WavePanel("Wave");
            StatePanel("State (");

            // The menu scene also carries a hidden Hud and the play panels.
            Panel(GameScreen.Hud);
            PlayPanels();
        }

        /// <summary>The wave selection panel. Its buttons keep the sprite that WaveUnlocking gives
        /// (no ButtonTransition flash), since Transition reads the lock from it.</summary>
        static void WavePanel(string wave)
        {
            GameObject waves = Panel(GameScreen.WaveSelection);
            WaveUnlocking waveUnlocking = waves.AddComponent<WaveUnlocking>();
            waveUnlocking.buttons = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // transition true with useTransition false: the ButtonTransition is present but
                // told not to swap the sprite.
                waveUnlocking.buttons[i] = Button(wave + (i + 1), waves, true, false);
                // Each wave button gets its Animator on itself, unlike state buttons, whose
                // Animator sits on a child.
                waveUnlocking.buttons[i].AddComponent<Animator>();
            }
            Message("LockedWaveInfo", waves);
            Button("BackButton", waves);
        }

        /// <summary>The state selection panel; as on the wave panel, its buttons keep the sprite they
        /// start with.</summary>
        static void StatePanel(string state)
        {
            GameObject states = Panel(GameScreen.InfinitySelection);
            InfinityUnlocking stateUnlocking = states.AddComponent<InfinityUnlocking>();
            // Fifty-two state buttons, indexed 0 to 51 in the array while their names count 1 to
            // 52.
            stateUnlocking.buttons = new GameObject[52];
            for (int i = 0; i < 52; i++)
            {
                // With prefix "State (" and i = 0 the name is "State (1)"; the sprite loaded below
                // is then "Sprite/State (1)Off".
                string name = state + (i + 1) + ")";
                GameObject button = stateUnlocking.buttons[i] = Button(name, states, true, false);
                button.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/" + name + "Off");
                // The Animator goes on a child named Name, not on the button.
                Make("Name", button).AddComponent<Animator>();
            }
            Message("LockedStateInfo", states);
            Button("BackButton", states);
        }
    }
}
