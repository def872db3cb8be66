/*
 * When R is pressed, puts this object back at a fixed point. It zeroes the rotation's x and z
 * parts, stops its motion, and resets drag to 0, which undoes the drag of 10 set by the zone
 * triggers.
 */
using System;
using UnityEngine;

[Serializable]
public class RespawnAtPointD : MonoBehaviour
{
    public virtual void Update()
    {
        // GetKeyDown is true only in the frame the key goes down, so each press resets the object
        // once.
        if (Input.GetKeyDown("r"))
        {
            Quaternion rotation = transform.rotation;
            rotation.z = 0;
            transform.rotation = rotation;
            rotation = transform.rotation;
            rotation.x = 0;
            transform.rotation = rotation;
            transform.position = new Vector3(878.3f, 97.3f, 872.9f);
            rigidbody.velocity = Vector3.zero;
            rigidbody.drag = 0;
            rigidbody.angularVelocity = Vector3.zero;
        }
    }
}
