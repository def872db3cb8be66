/*
 * Unity runs this Start as a coroutine: after thirteen seconds it loads "Splash".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SplashLoader : MonoBehaviour
{
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(13f);
        Application.LoadLevel("Splash");
    }
}
