/*
 * Five seconds after start, a Start coroutine loads the scene named Livello-6.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SixthLevelLoader : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(5.0f);
        Application.LoadLevel("Livello-6");
    }
}
