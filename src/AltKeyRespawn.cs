/*
 * Pressing R flattens this object's rotation, moves it to a fixed point and stops its motion, also
 * clearing drag.
 */
using System;
using UnityEngine;

[Serializable]
public class AltKeyRespawn : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetKeyDown("r"))
        {
            // Zeroes the quaternion's z component and then its x component, writing each one back
            // to the transform.
            Quaternion rotation = transform.rotation;
            rotation.z = 0;
            transform.rotation = rotation;
            rotation = transform.rotation;
            rotation.x = 0;
            transform.rotation = rotation;
            transform.position = new Vector3(880.13f, 113.19f, 870.73f);
            rigidbody.velocity = Vector3.zero;
            rigidbody.drag = 0;
            rigidbody.angularVelocity = Vector3.zero;
        }
    }
}
