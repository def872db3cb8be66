using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class CoinCounter : MonoBehaviour
{
    //storing our pickUp sound
    public AudioClip coinSound;
    //optional animation to play
    public Animation coinPickAnimation;
    public int score = 0;
    //our scores text
    public string scoreText = "Score: 0";
    public GUISkin mySkin;
    public virtual void Start()
    {
        //set our volume to 1
        audio.volume = 1.0f;
    }

    //called when objects collide with our collider
    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter() was called");
        //if we detect a coin , play pickup sound
        //and raise the score
        if (other.tag == "coin")
        {
            // Each coin raises the score by two, so 30 coins reach the 60 threshold.
            score++;
            audio.PlayOneShot(coinSound);
            score++;
            scoreText = "Score: " + score;
            Debug.Log("Score is now " + score);
            //remove the pickup
            UnityEngine.Object.Destroy(other.gameObject);
        }
    }

    public virtual void Update()
    {
        // Checked every frame; >= also fires once the score passes 60. The scene name must match a
        // scene in the build.
        if (score >= 60) Application.LoadLevel("Livello-5.Completato");
    }
}
