/*
 * When a Player-tagged collider enters, it shows a text, plays a clip, and puts the player back at
 * the point KeyRespawn uses with its motion stopped and heavy drag applied. When the player
 * leaves, a coroutine flattens and lifts the player after two seconds and hides the text three
 * seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PickupZone : MonoBehaviour
{
    public GUIText Text;
    bool starttime;
    public AudioClip pickup;
    public virtual void Start()
    {
        Text.enabled = false;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Text.enabled = true;
            other.transform.position = new Vector3(878.3f, 95.58f, 872.9f);
            other.transform.rotation = Quaternion.Euler(0, 139.7597f, 0);
            other.rigidbody.velocity = Vector3.zero;
            other.rigidbody.angularVelocity = Vector3.zero;
            // Switches this zone's own rigidbody to kinematic and straight back, so the zone needs
            // a Rigidbody as well as an AudioSource.
            rigidbody.isKinematic = true;
            rigidbody.isKinematic = false;
            Quaternion rotation = other.transform.rotation;
            rotation.z = 0;
            other.transform.rotation = rotation;
            rotation = other.transform.rotation;
            rotation.x = 0;
            other.transform.rotation = rotation;
            other.transform.Translate(0, 1, 0);
            // The drag of 10 keeps the player slowed until something resets it, such as the R key
            // in KeyRespawn.
            other.rigidbody.drag = 10;
            audio.PlayOneShot(pickup, 1.0f);
        }
    }

    /// <summary>
    /// Unity runs this IEnumerator as a coroutine, so the waits below delay the rest without
    /// blocking.
    /// </summary>
    public virtual IEnumerator OnTriggerExit(Collider other)
    {
        if (other.tag != "Player")
        {
            yield break;
        }
        yield return new WaitForSeconds(2.0f);
        Quaternion rotation = other.transform.rotation;
        rotation.z = 0;
        other.transform.rotation = rotation;
        rotation = other.transform.rotation;
        rotation.x = 0;
        other.transform.rotation = rotation;
        other.transform.Translate(0, 1, 0);
        yield return new WaitForSeconds(3.0f);
        Text.enabled = false;
    }
}
