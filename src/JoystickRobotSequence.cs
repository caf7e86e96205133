/*
 * On start, hides the joystick, sends SetTar3 upward from the main camera, shows robot_disable for
 * seven seconds after a one-second delay, then shows the success dialog.
 */
using UnityEngine;
using System.Collections;

public class JoystickRobotSequence : MonoBehaviour {
	public GameObject joy_stick;
	public GameObject robot_disable;
	// Use this for initialization
	void Start () {
		StartCoroutine ("done");
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator done()
	{
		joy_stick.SetActive (false);
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards("SetTar3");
		yield return new WaitForSeconds(1.0f);
		robot_disable.SetActive (true);
		yield return new WaitForSeconds(7.0f);
		robot_disable.SetActive (false);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		// Scaled time then stops, pausing the game.
		Time.timeScale = 0f;
	}
}
