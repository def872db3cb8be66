/*
 * Counts coins the player touches and moves on once enough are collected. OnTriggerEnter scores
 * each "coin"-tagged collider, plays coinSound and destroys the coin, and Update checks the score
 * every frame, loading "Livello-2.Completato" at 40.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable, RequireComponent(typeof(AudioSource))]
public class CoinScoreLevelOne : MonoBehaviour
{
    public AudioClip coinSound;
    public Animation coinPickAnimation;
    public int score;
    public string scoreText;
    public GUISkin mySkin;

    public CoinScoreLevelOne()
    {
        scoreText = "Score: 0";
    }

    public virtual void Start()
    {
        audio.volume = 1.0f;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter() was called");
        if (other.tag == "coin")
        {
            // Score rises by two per coin, so 40 is reached after 20 coins.
            ++score;
            audio.PlayOneShot(coinSound);
            ++score;
            scoreText = RuntimeServices.op_Addition("Score: ", score);
            Debug.Log(RuntimeServices.op_Addition("Score is now ", score));
            // Destroying the coin's object stops the same coin from being counted again.
            UnityEngine.Object.Destroy(other.gameObject);
        }
    }

    public virtual void Update()
    {
        if (score >= 40) Application.LoadLevel("Livello-2.Completato");
    }
}
