/*
 * Slides the object back and forth along its current right axis around its start position.
 */
using System;
using UnityEngine;

[Serializable]
public class PingPongMover2 : MonoBehaviour
{
    Vector3 origin;
    public float distance = 5;
    public float speed = 1;
    public virtual void Start()
    {
        origin = transform.position;
    }

    public virtual void Update()
    {
        // With distance 5 and speed 1, time 0 gives PingPong(2.5, 10) - 5 = -2.5, and offsets stay
        // within ±distance.
        transform.position = origin + transform.right * (Mathf.PingPong(Time.time * distance * speed + distance * speed / 2, distance * 2) - distance);
    }
}
