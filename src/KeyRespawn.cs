/*
 * Does the same reset on R but to a different point, the one PickupZone also sends the player to.
 * Setting drag to zero here undoes the drag of 10 that PickupZone applies.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyRespawn : MonoBehaviour
{
    public virtual void Update()
    {
        if (Input.GetKeyDown("r"))
        {
            Quaternion rotation = transform.rotation;
            rotation.z = 0;
            transform.rotation = rotation;
            rotation = transform.rotation;
            rotation.x = 0;
            transform.rotation = rotation;
            transform.position = new Vector3(878.3f, 95.58f, 872.9f);
            rigidbody.velocity = Vector3.zero;
            rigidbody.drag = 0;
            rigidbody.angularVelocity = Vector3.zero;
        }
    }
}
