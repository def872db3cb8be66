/*
 * Waits five seconds after the object starts, then loads the scene named Livello-5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DelayedLevelLoader : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(5.0f);
        Application.LoadLevel("Livello-5");
    }
}
