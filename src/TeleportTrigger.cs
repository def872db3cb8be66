/*
 * When the player enters this trigger, moves it to a fixed point and heading, stops its motion,
 * shows a message and plays a sound. After the player leaves, the rotation is flattened again and
 * the message is hidden later. Start hides the message, and both trigger handlers share that text,
 * so it shows from entry until five seconds after exit.
 */
using UnityEngine;
using System.Collections;

public class TeleportTrigger : MonoBehaviour {
	public GUIText Text; 
	private bool starttime;
	public AudioClip pickup;

	public void Start () {
	Text.enabled = false;
	}

	public  void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			Text.enabled = true;
			
			other.transform.position = new Vector3(880.13f, 113.19f, 870.73f);
			
			other.transform.rotation = Quaternion.Euler(16.57691f, 139.7597f, 0);
			other.rigidbody.velocity = Vector3.zero;
            other.rigidbody.angularVelocity = Vector3.zero;
			
			// Switches this object's rigidbody to kinematic and straight back, leaving it
			// non-kinematic after this call.
			this.rigidbody.isKinematic = true;
			this.rigidbody.isKinematic = false;
			var rotation = other.transform.rotation;
			rotation.z = 0;
			other.transform.rotation = rotation;
			
			rotation = other.transform.rotation;
			rotation.x = 0;
			other.transform.rotation = rotation;

        	other.transform.Translate(0.0f, 1.0f, 0.0f);
			
			// High drag slows the player quickly after it arrives.
			other.rigidbody.drag = 10;
			gameObject.audio.PlayOneShot(pickup,1.0f);
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator. Only the player leaving starts
	/// its work.
	/// </summary>
	public IEnumerator OnTriggerExit(Collider other) {
		if (other.tag != "Player") {
			yield break;
		}
		yield return new WaitForSeconds(2);
		var rotation = other.transform.rotation;
		rotation.z = 0;
		other.transform.rotation = rotation;
		
		rotation = other.transform.rotation;
		rotation.x = 0;
		other.transform.rotation = rotation;

        other.transform.Translate(0.0f, 1.0f, 0.0f);

		yield return new WaitForSeconds(3);
		Text.enabled = false;
	}




}
