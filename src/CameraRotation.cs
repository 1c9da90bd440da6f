/*
 * Keeps aiming at the parent and schedules that parent's destruction after three seconds.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour
{

    void Update()
    {
        transform.LookAt(transform.parent.position);
        Destroy(transform.parent.gameObject,3);
    }
}
