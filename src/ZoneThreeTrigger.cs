/*
 * Acts as a checkpoint for a "Player"-tagged collider. On entry it shows Text, moves the player to
 * a fixed point and yaw, stops its motion, lifts it, sets drag and plays pickup. OnTriggerExit,
 * which Unity runs as a coroutine, lifts the player again after 2 seconds and hides Text 3 seconds
 * later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ZoneThreeTrigger : MonoBehaviour
{
    public GUIText Text;
    private bool starttime;
    public AudioClip pickup;

    public virtual void Start()
    {
        // Text must be assigned in the Inspector, or this line throws.
        Text.enabled = false;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Text.enabled = true;
            // The x and z here match the RespawnAtPointC and RespawnAtPointD point, but this
            // height is about two units lower.
            other.transform.position = new Vector3(878.3f, 95.32f, 872.9f);
            other.transform.rotation = Quaternion.Euler(0, 137.9328f, 0);
            other.rigidbody.velocity = Vector3.zero;
            other.rigidbody.angularVelocity = Vector3.zero;
            rigidbody.isKinematic = true;
            rigidbody.isKinematic = false;
            Quaternion rotation = other.transform.rotation;
            rotation.z = 0;
            other.transform.rotation = rotation;
            rotation = other.transform.rotation;
            rotation.x = 0;
            other.transform.rotation = rotation;
            // Translate works in local space by default; with the yaw-only rotation set above,
            // this is one unit straight up.
            other.transform.Translate(0, 1, 0);
            // Drag stays at 10 until something lowers it, such as the R-key handlers in
            // RespawnAtPoint, which set it back to 0.
            other.rigidbody.drag = 10;
            audio.PlayOneShot(pickup, 1.0f);
        }
    }

    public virtual IEnumerator OnTriggerExit(Collider other)
    {
        if (other.tag != "Player")
        {
            yield break;
        }
        // The player may have moved on by now; the upright-and-lift steps still act on it wherever
        // it is.
        yield return new WaitForSeconds(2f);
        Quaternion rotation = other.transform.rotation;
        rotation.z = 0;
        other.transform.rotation = rotation;
        rotation = other.transform.rotation;
        rotation.x = 0;
        other.transform.rotation = rotation;
        other.transform.Translate(0, 1, 0);
        yield return new WaitForSeconds(3f);
        Text.enabled = false;
    }
}
