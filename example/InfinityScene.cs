using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        static GameObject Point(string name, float x, float y, float z)
        {
            GameObject point = Make(name, null);
            point.transform.position = new Vector3(x, y, z);
            return point;
        }

        /// <summary>A target that falls when hit: a rigidbody and its animation.</summary>
        static GameObject Target(string name, GameObject parent, string tag)
        {
            GameObject target = Make(name, parent);
            target.tag = tag;
            target.AddComponent<Rigidbody>().useGravity = false;
            target.AddComponent<Animation>();
            return target;
        }

        /// <summary>S2_InfinityMode: the DuckManager's flocks (three ducks and a crow) with two spawns
        /// and a centre for each of the player's six spots, four ActivityCrow crows, the
        /// BirdGenerator's duck and crow flights, Activity birds (two ducks, four others), Alert, a
        /// turning decoy, the warning and state messages and the in-game state selection.</summary>
        static void InfinityScene()
        {
            PlayScene(false, hud =>
            {
                GameObject whistle = Button("WhistleButton", hud);
                whistle.SetActive(false);
                Message("WarningInfo", canvas);
                Message("NewStateUnlocked", canvas);
                Message("DucksApproachingMessage", canvas);
                StatePanel("GamePlayState (");

                DuckManager manager = Make("DuckManager", null).AddComponent<DuckManager>();
                manager.WhistleButton = whistle;
                GameObject[][] spawns = new GameObject[6][];
                for (int i = 0; i < 6; i++)
                {
                    spawns[i] = new[] { Point("Spawn " + (i + 1) + "A", 40 * i - 200, 50, 300), Point("Spawn " + (i + 1) + "B", 40 * i + 200, 50, 300) };
                    Point("Center (" + (i + 1) + ")", 40 * i, 0, 300);
                }
                manager.spawns1 = spawns[0];
                manager.spawns2 = spawns[1];
                manager.spawns3 = spawns[2];
                manager.spawns4 = spawns[3];
                manager.spawns5 = spawns[4];
                manager.spawns6 = spawns[5];
                manager.DuckPrefabs = new[] { FlockPrefab() };

                GameObject crowA = Point("CrowPoint A", -150, 80, 200), crowB = Point("CrowPoint B", 150, 80, 200);
                GameObject lake = Point("Lake", 0, 0, 200);
                for (int i = 1; i <= 4; i++)
                {
                    GameObject crow = Target("Crow " + i, null, "Other");
                    crow.AddComponent<SphereCollider>();
                    ActivityCrow flight = crow.AddComponent<ActivityCrow>();
                    flight.flyingPointA = crowA;
                    flight.flyingPointB = crowB;
                    flight.lake = lake;
                    // Wide enough for the drift of their turn, so they turn back at A as at B.
                    flight.turningDistance = 100;
                }

                BirdGenerator generator = Make("BirdGenerator", null).AddComponent<BirdGenerator>();
                generator.birds = new[] { BirdPrefab("Bird Crow", "Other"), BirdPrefab("Bird Duck", "Duck") };
                // The caps count every Duck and Other in the scene: the Activity birds, the crows and
                // a flock (5 and 9) leave room for five flying birds of each.
                generator.maxDucks = 10;
                generator.maxCrows = 14;
                generator.positions = new GameObject[8];
                for (int i = 0; i < 8; i++) generator.positions[i] = Point("BirdPoint " + (i + 1), 150 + 25 * (i % 4), 80, i < 4 ? 100 : 415);

                for (int i = 1; i <= 6; i++)
                {
                    GameObject bird = Target(i <= 2 ? "Activity Duck " + i : "Activity Other " + (i - 2), null, i <= 2 ? "Duck" : "Other");
                    bird.transform.position = new Vector3(30 * i, 60, 250);
                    bird.AddComponent<BoxCollider>();
                    Activity activity = bird.AddComponent<Activity>();
                    activity.rewardScore = 15;
                    activity.rewardSeconds = 8;
                }

                Make("Alert", null).AddComponent<Alert>();
                Make("Decoy", null).AddComponent<DuckRotation>();
            });
        }

        /// <summary>A flock: three ducks and a crow under one DuckBehaviour.</summary>
        static GameObject FlockPrefab()
        {
            GameObject flock = new GameObject("Flock") { tag = "DuckGroup" };
            // As the crows': wide enough for the drift of a turn after the whistle.
            flock.AddComponent<DuckBehaviour>().turningDistance = 100;
            for (int i = 1; i <= 4; i++)
            {
                GameObject duck = Target(i <= 3 ? "Flock Duck " + i : "Flock Crow", flock, i <= 3 ? "Duck" : "Other");
                duck.AddComponent<SphereCollider>();
                InfinityDuck hit = duck.AddComponent<InfinityDuck>();
                hit.fallAnim = "fall";
                hit.deathAnim = "death";
            }
            return Engine.Prefab(flock);
        }

        /// <summary>A bird of the BirdGenerator, flying between the two points it is given.</summary>
        static GameObject BirdPrefab(string name, string tag)
        {
            GameObject bird = Target(name, null, tag);
            bird.AddComponent<SphereCollider>();
            Bird flight = bird.AddComponent<Bird>();
            flight.positions = new GameObject[2];
            flight.fallAnim = "fall";
            flight.deathAnim = "death";
            return Engine.Prefab(bird);
        }
    }
}
