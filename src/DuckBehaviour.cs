/*
 * Flies a duck from one waypoint toward another, moving forward each frame while easing its
 * rotation toward a stored heading, and picks a new target when it comes within turningDistance of
 * the current one. Init supplies the two waypoints and the lake. Reaching a waypoint tells
 * DuckManager to restart its timer, hide the whistle and allow a new spawn, then destroys the
 * duck. Reaching the lake instead sends it to a random waypoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuckBehaviour : MonoBehaviour
{

    private GameObject flyingPointA;
    private GameObject flyingPointB;
    private GameObject lake;
    private GameObject target;
    /// <summary>
    /// Heading that Turn eases toward; it is recomputed each time the target changes.
    /// </summary>
    private Quaternion nextTurn;
    public float movingSpeed = 50;
    public float turningSpeed = 1.2f;
    public float turningDistance = 75;
    private int turn;

    private bool update;

    void Update()
    {
        if(TransitionManager.Started)
        {
            // Set by Init, so the placement at point A facing B is redone once after the
            // transition starts, even if Start already ran.
            if(update)
            {
                this.transform.position = flyingPointA.transform.position;
                this.transform.LookAt(flyingPointB.transform);
                target = flyingPointB;
                nextTurn = Quaternion.LookRotation(target.transform.position - transform.position);
                nextTurn.z = 0;
                update = false;
            }
            Fly();
            Turn();
            // With the default 75, a duck moving at 50 units per second enters this range about
            // 1.5 seconds before it would arrive.
            float dist = Vector3.Distance(transform.position, target.transform.position);
            if(dist < turningDistance)
            {
                SetTarget();
            }
        }
    }

    public void Init(GameObject flyingPointA, GameObject flyingPointB, GameObject lake)
    {
        this.flyingPointA = flyingPointA;
        this.flyingPointB = flyingPointB;
        this.lake = lake;
        update = true;
    }

    void Start()
    {
        this.transform.position = flyingPointA.transform.position;
        this.transform.LookAt(flyingPointB.transform);
        target = flyingPointB;
        nextTurn = Quaternion.LookRotation(target.transform.position - transform.position);
        nextTurn.z = 0;
    }

    void SetTarget()
    {
        if (target != lake)
        {

            float distA = Vector3.Distance(transform.position, flyingPointA.transform.position);
            float distB = Vector3.Distance(transform.position, flyingPointB.transform.position);

            // The nearer point is the one just reached, so the duck heads for the other; on
            // exactly equal distances the target is kept.
            if (distA < distB)
            {
                target = flyingPointB;
            }
            else if (distB < distA)
            {
                target = flyingPointA;
            }

            turn++;
            // turn starts at 0, so this holds on the first waypoint reached.
            if(turn>=1)
            {
                GameObject.Find("DuckManager").GetComponent<DuckManager>().ResetTime();
                GameObject.Find("DuckManager").GetComponent<DuckManager>().WhistleButton.SetActive(false);
                DuckManager.instantiate = true;
                Destroy(this.gameObject);
            }
        }
        else
        {
            // Random.Range with int bounds excludes the upper bound, giving 0 or 1 for an even
            // choice.
            target = (Random.Range(0, 2) == 1) ? flyingPointA : flyingPointB;
        }

        nextTurn = Quaternion.LookRotation(target.transform.position - transform.position);
        nextTurn.z = 0;
    }


    public void Land()
    {
        target = lake;
        nextTurn = Quaternion.LookRotation(target.transform.position - transform.position);
        nextTurn.z = 0;
    }

    public void Fly()
    {
        this.transform.position += this.transform.forward * Time.deltaTime * movingSpeed;
    }

    public void Turn()
    {
        // The blend factor is a fraction of the remaining angle per frame: at 1.2 and 0.02 s per
        // frame it is 2.4 percent, so turns slow as they near the heading.
        this.transform.rotation = Quaternion.Slerp(transform.rotation, nextTurn, Time.deltaTime * turningSpeed);
    }

    public bool IsLastDuck()
    {
		print("Called IsLastDuck");
        // Only counts of 1 or 11 children return true.
        return ((transform.childCount == 1) || (transform.childCount == 11));
    }

}
