/*
 * Shows a countdown of 3, 2, 1 and GO! on a GUI text, one step per second from scene start, then
 * destroys its own object five seconds after GO.
 */
using UnityEngine;
using System.Collections;

public class countDown : MonoBehaviour {
	public GUIText Text; 
	private bool starttime;
	
	public void Start () {
	bool countDownActive = true;
	starttime = true;
	if (starttime == countDownActive ) { 
		StartCoroutine("CountDown");
	}
	}

	public IEnumerator CountDown () {
		yield return new WaitForSeconds (1);
		Text.text = "3";
		yield return new WaitForSeconds (1);
		Text.text = "2";
		yield return new WaitForSeconds (1);
		Text.text = "1";
		yield return new WaitForSeconds (1);
		Text.text = "GO!";
		Destroy(gameObject, 5);
	}
}
