/*
 * Spawns one duck group at a time on a timer once the transition has started, and clears it when
 * the group runs out of children. Each spawn picks a random prefab and a random order of the first
 * two points of the active spawn set, then hands both points and the active center to
 * DuckBehaviour.Init. The static instantiate flag gates spawning: it is cleared on spawn and set
 * again when the group empties, when a duck reaches its waypoint, or by Reset. ChangeSpawn swaps
 * the spawn set and center used by later spawns.
 */
using UnityEngine;

public class DuckManager : MonoBehaviour
{

    public GameObject[] DuckPrefabs;

    public GameObject[] spawns1;
    public GameObject[] spawns2;
    public GameObject[] spawns3;
    public GameObject[] spawns4;
    public GameObject[] spawns5;
    public GameObject[] spawns6;

    private GameObject[] currentSpawns;

    private GameObject center;

    public GameObject Center { get { return center; } }

    /// <summary>
    /// Static so a DuckBehaviour can re-enable spawning without a reference; Start sets it again
    /// because static values outlive the scene.
    /// </summary>
    public static bool instantiate = true;
    public float spawnTime = 5;
    private float elapsed;

    private GameObject currentDuckGroup;
    public GameObject CurrentDuckGroup { get { return currentDuckGroup; } }
    public GameObject WhistleButton;

    void Start()
    {
        currentSpawns = spawns1;
        center = GameObject.Find("Center (1)");
        instantiate = true;
    }

    void Update()
    {
        if(TransitionManager.Started)
        {
            elapsed += Time.deltaTime;
            // elapsed is cleared on every expiry, whether or not a spawn happens, so a new duck
            // appears only on a spawnTime boundary after instantiate becomes true.
            if (elapsed >= spawnTime)
            {
                elapsed = 0;
                if (instantiate)
                {
                    // currentSpawns needs at least two entries; n decides which end the duck
                    // starts from and which it flies to.
                    int n = Random.Range(0, 2);
                    GameObject spawn1 = (n == 0) ? currentSpawns[0] : currentSpawns[1];
                    GameObject spawn2 = (n == 0) ? currentSpawns[1] : currentSpawns[0];

                    var go = (GameObject)Instantiate(DuckPrefabs[Random.Range(0, DuckPrefabs.Length)],
                                                                     new Vector3(spawn1.transform.position.x, spawn1.transform.position.y, spawn1.transform.position.z),
                                                                     Quaternion.identity);

                    // The spawned prefab must carry DuckBehaviour; the points passed here set its
                    // whole flight path.
                    go.GetComponent<DuckBehaviour>().Init(spawn1, spawn2, Center);
                    currentDuckGroup = go;

					TransitionManager.GetChild("Canvas", "DucksApproachingMessage").SetActive(true);
                    WhistleButton.SetActive(true);
                    instantiate = false;
                }
            }

            if (currentDuckGroup != null)
            {
                int childCount = currentDuckGroup.transform.childCount;
                
				// A group with no children left is removed with its whistle and allows a new spawn.
				if(childCount <= 0)
				{
					elapsed = 0;
                    instantiate = true;
                    WhistleButton.SetActive(false);
                    // Destroy takes effect at end of frame; afterwards Unity's null comparison on
                    // the destroyed group is true, so this branch stops.
                    Destroy(currentDuckGroup);
				}
            }
        }
    }

    public void ResetTime()
    {
        elapsed = 0;
    }

    /// <summary>
    /// Index 0 to 5 selects spawns1 to spawns6 and the center named with index plus one, e.g. 2
    /// gives spawns3 and Center (3); other values change nothing. A duck already flying keeps the
    /// points it was given.
    /// </summary>
    public void ChangeSpawn(int index)
    {
        if(index == 0)
        {
            currentSpawns = spawns1;
            center = GameObject.Find("Center (1)");
        }
        else if (index == 1)
        {
            currentSpawns = spawns2;
            center = GameObject.Find("Center (2)");
        }
        else if (index == 2)
        {
            currentSpawns = spawns3;
            center = GameObject.Find("Center (3)");
        }
        else if (index == 3)
        {
            currentSpawns = spawns4;
            center = GameObject.Find("Center (4)");
        }
        else if (index == 4)
        {
            currentSpawns = spawns5;
            center = GameObject.Find("Center (5)");
        }
        else if (index == 5)
        {
            currentSpawns = spawns6;
            center = GameObject.Find("Center (6)");
        }
    }
    
    /// <summary>
    /// Restarts the spawn countdown and allows the next spawn, showing the whistle whether or not a
    /// group exists.
    /// </summary>
    public void Reset()
    {
        elapsed = 0;
        instantiate = true;
        WhistleButton.SetActive(true);
    }
}
