/*
 * Moves a bird around a loop of waypoints and reacts to bullet hits. Update steers it toward
 * positions[index] and advances the index on arrival, and any collision also turns it to the next
 * waypoint. A bullet starts the fall and death animations and runs death once. Ducks add time to
 * GamePlay and lower Variable.DucksInScene. Birds tagged Other add to a shared warning total that
 * ends the game on the fourth such hit outside wave mode.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Bird : MonoBehaviour
{
    public GameObject[] positions;
    public Vector3 source, target;
    int index;

   
    public string fallAnim, deathAnim;

    public float speed=300;
    /// <summary>
    /// Static, so the warning total is shared by every Bird instance instead of being kept per
    /// bird.
    /// </summary>
    public static int WarningCounter = 0;

    /// <summary>
    /// Overwrites the first two waypoints and places the bird at the source; raising index from 0
    /// to 1 makes Update fly it toward the target first.
    /// </summary>
    public void SetSourceTargetPositions(GameObject source, GameObject target)
    {
        positions[0] = source;
        positions[1] = target;
        transform.position = source.transform.position;
        transform.LookAt(target.transform.position);
        index++;
    }



    /// <summary>
    /// increment allows one turn per collision until OnCollisionExit re-arms it, incrTime grants
    /// the time bonus once, and update lets death run once.
    /// </summary>
    bool increment = true, incrTime = true, update=true;
  

    void Update()
    {
        if (positions.Length > 0)
        {

            transform.position = Vector3.MoveTowards(transform.position, positions[index].transform.position, speed * Time.deltaTime);
            float dist = Vector3.Distance(transform.position, positions[index].transform.position);
            // Arriving within one unit selects the next waypoint and wraps after the last, so with
            // two positions the index goes 1, 0, 1.
            if(dist <= 1.0f)
            {
                index++;
                if (index > positions.Length - 1)
                {
                    index = 0;
                }
                transform.LookAt(positions[index].transform.position);
            }
            
        }

        print("Warning ! : "+WarningCounter);
    }

    void OnCollisionEnter(Collision surface)
    {

       

        if (surface.transform.tag == "Bullet" && transform.tag != "Other")
        {
            GetComponent<Rigidbody>().useGravity = true;
            Invoke("gethit", 0);
            death("Duck");
            // Adds the 8-unit bonus and takes the duck off the count once per bird, even if more
            // bullets hit it.
            if (incrTime)
            {
                GameObject.Find("GamePlay").GetComponent<GamePlay>().IncrementElapsedTimeBy(8);
                incrTime = false;
                Variable.DucksInScene--;
                if (Variable.DucksInScene <= 0)
                {
                    Variable.DucksInScene = 0;
                }
            }

        }

        else if (surface.transform.tag == "Bullet" && transform.tag == "Other")
        {
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<SphereCollider>().enabled = false;
            Invoke("gethit", 0);
            death("Other");
        }

        // Any collision, bullet or not, turns the bird toward its next waypoint.
        if (increment)
        {
            index++;
            if (index > positions.Length - 1)
            {
                index = 0;
            }
            transform.LookAt(positions[index].transform.position);
            increment = false;
        }

    }

    private void OnCollisionExit(Collision surface)
    {
        increment = true;
    }

    void gethit()
    {
        GetComponent<Animation>().Play(fallAnim, PlayMode.StopAll);
        Invoke("flydeath",2);
    }
    void flydeath()
    {
        GetComponent<Animation>().Play(deathAnim, PlayMode.StopAll);
    }
    void death(string tag)
    {
        if (update)
        {
            
            if (tag == "Other" && !GameObject.Find("GamePlay").GetComponent<GamePlay>().waveMode)
            {
                TransitionManager.GetChild("Canvas", "WarningInfo").SetActive(true);
                WarningCounter++;
                // Example: the fourth counted hit raises the total from 3 to 4, ends the game and
                // resets the total to 0.
                if (WarningCounter>= 4)
                {
                    GameOver();
                    WarningCounter = 0;
                }

            }
            update = false;
            Destroy(gameObject, 5);
        }

        
    }

    private void GameOver()
    {
        PlayerPrefs.SetInt("GameOverStatus", 0);
        PlayerPrefs.Save();
        TransitionManager.GameOver();
        TransitionManager.TimePause();
    }
}
