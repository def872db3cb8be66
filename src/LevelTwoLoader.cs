/*
 * Unity runs this Start as a coroutine: after five seconds it loads "Livello-2".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelTwoLoader : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(5f);
        Application.LoadLevel("Livello-2");
    }
}
