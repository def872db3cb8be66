/*
 * Counts coins that touch this object's trigger, plays a sound and removes each coin, then
 * switches to the completion scene once the score reaches the threshold.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
	public class CoinCollector : MonoBehaviour {
	public AudioClip coinSound;
	public Animation coinPickAnimation;
	
	public int score;
	public string scoreText = "Score: 0";
	public GUISkin mySkin;
	

		void Start(){
		audio.volume = 1;
		}

		void OnTriggerEnter(Collider other) {
			Debug.Log("OnTriggerEnter() was called");
			
		if (other.tag == "coin"){
			score = score + 1;
			audio.PlayOneShot(coinSound);
			++score;
				scoreText = "Score: " + score;
				Debug.Log("Score is now " + score);
			Destroy(other.gameObject);
		} 	
		}


		void Update () {
			// Checked every frame, so the scene load is requested again on each frame while the
			// score stays at or above 96.
			if (score >= 96){
				Application.LoadLevel("Game-completed");
			}
		}

	
	} //END OF CLASS
