using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>A skin with the ten custom styles the IMGUI screens index (coins and time use 2;
        /// pause, resume, restart and main menu 0, 7, 8 and 9), each with a blank face of that name.</summary>
        static GUISkin Skin()
        {
            GUISkin skin = new GUISkin { name = "GameSkin" };
            skin.customStyles = new GUIStyle[10];
            string[] faces = { "Pause", "Style1", "Coins", "Style3", "Style4", "Style5", "Style6", "Resume", "Restart", "MainMenu" };
            for (int i = 0; i < 10; i++)
            {
                skin.customStyles[i] = new GUIStyle();
                skin.customStyles[i].normal.background = Resources.Load<Texture2D>("GUI/" + faces[i]);
            }
            return skin;
        }

        /// <summary>menu: the older IMGUI main menu, live_manue with its music.</summary>
        static void OldMenuScene()
        {
            GameObject menu = Make("Menu", null);
            menu.AddComponent<AudioSource>().clip = new AudioClip { name = "MenuMusic" };
            menu.AddComponent<live_manue>().guiSkin = Skin();
        }

        /// <summary>scen and scen 1: the older IMGUI play scene. The player carries GameGUI and the
        /// guns (the bought one comes with five rounds); six wave points whose ducks reach each
        /// step's score (1, 2, 2, 4, 4 and 5 ducks); a GamePlay whose component is off, read for its
        /// mode (waves: a duck pays TotalCash); the reset button of the standard assets.</summary>
        static void OldPlayScene()
        {
            handler = Make("ButtonHandler", null).AddComponent<Transition>();
            GameObject player = Make("Player", null);
            player.tag = "Player";
            player.AddComponent<AudioSource>();
            Shooter(player).Guns[1].AmmoIn = 5;
            GameObject[] points = WavePoints(1, 2, 2, 4, 4, 5);

            GameGUI hud = player.AddComponent<GameGUI>();
            hud.guiSkin = Skin();
            hud.Pauselogo = Resources.Load<Texture2D>("GUI/PauseLogo");
            hud.texFire = Resources.Load<Texture2D>("GUI/Fire");
            hud.whistle = Resources.Load<Texture2D>("GUI/Whistle");
            hud.warningTex = Resources.Load<Texture2D>("GUI/Warning");
            hud.lakeFinishedPopup = Resources.Load<Texture2D>("GUI/LakeFinished");
            hud.noCoinnoCashTex = Resources.Load<Texture2D>("GUI/NoCoinNoCash");
            hud.wavePoint1 = points[0];
            hud.wavePoint2 = points[1];
            hud.wavePoint3 = points[2];
            hud.wavePoint4 = points[3];
            hud.wavePoint5 = points[4];
            hud.wavePoint6 = points[5];

            GamePlay mode = Make("GamePlay", null).AddComponent<GamePlay>();
            mode.enabled = false;
            mode.waveMode = true;
            GameObject reset = Make("ForcedReset", null);
            reset.AddComponent<GUITexture>();
            reset.AddComponent<ForcedReset>();
        }
    }
}
