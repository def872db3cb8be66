using System;
using UnityEngine;

[Serializable]
public class MovieScreen : MonoBehaviour
{
    public MovieTexture movTexture;
    public AudioClip movAudio;
    public virtual void OnGUI()
    {
        // Stretches the movie over the whole screen, ignoring its aspect ratio.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), movTexture, ScaleMode.StretchToFill);
        movTexture.Play();
        // Starts the sound only when it is not playing, so each call does not restart it.
        if (!audio.isPlaying)
        {
            audio.clip = movAudio;
            audio.Play();
        }
    }
}
