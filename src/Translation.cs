/*
 * Two seconds after start, spawns the ButtonHandler's Explosion at FireSpot and moves this object
 * along its local z, with speed easing toward 100 and time scale toward 1.
 */
using UnityEngine;

public class Translation : MonoBehaviour
{
    bool released;
    float speed = 2f;
    public void Release()
    {
        released = true;
        Instantiate(GameObject.Find("ButtonHandler").GetComponent<Transition>().Explosion, GameObject.FindWithTag("FireSpot").transform.position, Quaternion.identity);
    }

    // Use this for initialization
    void Start()
    {
        Invoke("Release", 2f);
    }


    void Speed()
    {
        speed = Mathf.Lerp(speed, 100f, Time.deltaTime);
        Time.timeScale = Mathf.Lerp (Time.timeScale, 1, Time.deltaTime);
    }

    void Update()
    {
        if (released)
        {
            transform.Translate(0, 0, speed * Time.deltaTime);
            // This is scheduled again on every released frame, so from three seconds on Speed runs
            // about once per frame.
            Invoke("Speed", 3f);
        }
    }
}
