/*
 * On start, and only in the listed even-numbered levels, waits briefly, then enables the Rotation
 * component on the Player-tagged object and activates gamecontrols; other levels do nothing.
 */
using UnityEngine;
using System.Collections;

public class pizaboywalk : MonoBehaviour {

	// Use this for initialization
	public GameObject gamecontrols;
	void Start () {
		StartCoroutine ("abc");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator abc()
	{
		if(Application.loadedLevel==4 || Application.loadedLevel==6 || Application.loadedLevel==8 || Application.loadedLevel==10 || Application.loadedLevel==12 || Application.loadedLevel==14 || Application.loadedLevel==16 || Application.loadedLevel==18)
		{
			// The coroutine resumes at least one frame later.
			yield return new WaitForSeconds (0.001f);
			GameObject.FindWithTag ("Player").GetComponent<Rotation> ().enabled = true;
			gamecontrols.SetActive (true);
		}
	}
}
