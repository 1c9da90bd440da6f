using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

namespace Host
{
    public static partial class Scenes
    {
        static GamePlay gamePlay;

        /// <summary>What both play scenes have: the HUD and messages, the play panels, the player with
        /// two guns and their bullets, the scene's own objects (built by scenery, before GamePlay so
        /// that they start first), and GamePlay.</summary>
        static void PlayScene(bool waveMode, System.Action<GameObject> scenery)
        {
            Base(false);

            GameObject hud = Panel(GameScreen.Hud, true);
            Button("PauseButton", hud);
            Button("FireButton", hud);

            GameObject passed = Message("WaveCompletedMessage", canvas);
            Button("NextButton", passed);
            GameObject failed = Message("WaveFailedMessage", canvas);
            Button("RestartButton", failed);
            Button("MenuButton", failed);
            PlayPanels();

            GameObject player = Make("Player", null);
            player.tag = "Player";
            Player shooter = player.AddComponent<Player>();
            shooter.positions = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                shooter.positions[i] = Make("Spot (" + (i + 1) + ")", null);
                shooter.positions[i].transform.position = new Vector3(40 * i, 0, 0);
            }
            GunHanddle guns = Shooter(player);
            scenery(hud);

            gamePlay = Make("GamePlay", null).AddComponent<GamePlay>();
            gamePlay.waveMode = waveMode;
            gamePlay.changePositionAfterKill = 2;
            gamePlay.gunHandle = guns;
            gamePlay.analytics = analytics;
            gamePlay.time = Label("Time", hud);
            gamePlay.coins = Label("Coins", hud);
            gamePlay.score = Label("Score", hud);
            gamePlay.bullets = Label("Bullets", Make("BulletsPanel", hud, false));
            gamePlay.gun1Cover = Make("Gun1Cover", hud, false);
            gamePlay.gun2Cover = Make("Gun2Cover", hud, false);
            gamePlay.passedText = Label("PassedText", passed);
            gamePlay.failedText = Label("FailedText", failed);
        }

        /// <summary>The player's camera with its whistle and fire spot, and the two guns: the first
        /// free, the second bought (it counts rounds). The ButtonHandler gets the blast.</summary>
        static GunHanddle Shooter(GameObject player)
        {
            GameObject camera = Make("FPSCamera", player);
            camera.AddComponent<Camera>();
            camera.AddComponent<MouseLook>();
            Make("Whistle", camera).AddComponent<AudioSource>().clip = new AudioClip { name = "Whistle" };
            Make("FireSpot", camera).tag = "FireSpot";
            Gun gun1 = Make("Gun1", camera).AddComponent<Gun>();
            gun1.AmmoIn = 5;
            gun1.bullet = BulletPrefab();
            Gun gun2 = Make("Gun2", camera).AddComponent<Gun>();
            gun2.unlocked = true;
            gun2.bullet = PowerShotPrefab();
            GunHanddle guns = player.AddComponent<GunHanddle>();
            guns.Guns = new[] { gun1, gun2 };

            handler.Explosion = ExplosionPrefab();
            Engine.RegisterResource("Prefab/MyEffect", Engine.Prefab(new GameObject("MyEffect")));
            return guns;
        }

        /// <summary>The first gun's bullet: it flies off after 2 s, and its camera removes it after 3 s.</summary>
        static GameObject BulletPrefab()
        {
            GameObject bullet = new GameObject("Bullet") { tag = "Bullet" };
            bullet.AddComponent<Translation>();
            GameObject camera = Make("BulletCamera", bullet);
            camera.AddComponent<Camera>();
            camera.AddComponent<CameraRotation>();
            Make("Trail", bullet).AddComponent<FollowTarget>().target = bullet.transform;
            return Engine.Prefab(bullet);
        }

        /// <summary>The blast at the fire spot: its flash moves on, then gives way to the smoke.</summary>
        static GameObject ExplosionPrefab()
        {
            GameObject explosion = new GameObject("Explosion");
            explosion.AddComponent<EffectScript>();
            Move flash = Make("Flash", explosion).AddComponent<Move>();
            flash.speed = 5;
            flash.life = 0.5f;
            flash.actual = Make("Smoke", explosion, false);
            return Engine.Prefab(explosion);
        }

        /// <summary>The second gun's shot: eight bullets, carried for 3 s, then flying on their own
        /// (the odd ones until a distance, the even ones for a time) while the camera animation
        /// zooms and turns about the shot, which it removes 3 s later.</summary>
        static GameObject PowerShotPrefab()
        {
            GameObject shot = new GameObject("PowerShot");
            PowerShot power = shot.AddComponent<PowerShot>();
            power.as_Bullets = new GameObject[8];
            for (int i = 0; i < 8; i++)
            {
                GameObject bullet = power.as_Bullets[i] = Make("AS_Bullet (" + (i + 1) + ")", shot);
                bullet.tag = "Bullet";
                AS_Bullet flight = bullet.AddComponent<AS_Bullet>();
                flight.enabled = false;
                flight.destructionParam = i % 2 == 0 ? DestructionParam.Distance : DestructionParam.Time;
            }
            power.cameraAnim = Make("CameraAnim", shot, false);
            power.cameraAnim.AddComponent<Camera>();
            power.cameraAnim.AddComponent<CameraRotation>();
            power.cameraAnim.AddComponent<Look>().target = shot;
            power.Explo = ExplosionPrefab();
            shot.AddComponent<Spread>();
            return Engine.Prefab(shot);
        }

        /// <summary>Six wave points "WavePoint1".."WavePoint6" with that many duckscript ducks each
        /// ("Duck wave-n"); the first is shown.</summary>
        static GameObject[] WavePoints(params int[] ducks)
        {
            GameObject[] points = new GameObject[6];
            for (int w = 0; w < 6; w++)
            {
                points[w] = Make("WavePoint" + (w + 1), null, w == 0);
                WavePoint point = points[w].AddComponent<WavePoint>();
                point.ducks = new GameObject[ducks[w]];
                for (int d = 0; d < ducks[w]; d++)
                {
                    GameObject duck = point.ducks[d] = Make("Duck " + (w + 1) + "-" + (d + 1), points[w]);
                    duck.tag = "Duck";
                    duck.transform.position = new Vector3(40 * w + 10 * d, 20, 100);
                    duck.AddComponent<Rigidbody>().useGravity = false;
                    duck.AddComponent<Animation>();
                    duck.AddComponent<duckscript>();
                }
            }
            return points;
        }

        /// <summary>S1_WaveMode: six wave points whose ducks give just enough score to pass each wave
        /// (3, 5, 7, 10, 12 and 15 ducks), the last wave's message and the in-game wave selection.</summary>
        static void WaveScene()
        {
            PlayScene(true, hud =>
            {
                Button("MenuButton", Message("LevelCompletedMessage", canvas));
                WavePanel("GamePlayWave");
            });

            GameObject[] points = WavePoints(3, 5, 7, 10, 12, 15);
            gamePlay.wavePoint1 = points[0];
            gamePlay.wavePoint2 = points[1];
            gamePlay.wavePoint3 = points[2];
            gamePlay.wavePoint4 = points[3];
            gamePlay.wavePoint5 = points[4];
            gamePlay.wavePoint6 = points[5];
        }
    }
}
