/*
 * Slides the object back and forth along its forward axis about its start position.
 */
using System;
using UnityEngine;

[Serializable]
public class PingPongMover : MonoBehaviour
{
    private Vector3 origin;
    public float distance;
    public float speed;

    public PingPongMover()
    {
        distance = 5;
        speed = 1;
    }

    public virtual void Start()
    {
        origin = transform.position;
    }

    public virtual void Update()
    {
        // The offset runs from -distance to distance. With distance 5 and speed 1, it is -2.5 at
        // time 0 and reaches 5 at time 7.5.
        transform.position = origin + transform.forward * (Mathf.PingPong(((Time.time * distance * speed) + (distance * speed / 2)), distance * 2) - distance);
    }
}
