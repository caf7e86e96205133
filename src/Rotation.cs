using UnityEngine;

public class Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 4 degrees per frame, so speed tracks frame rate: 60 fps gives 240 degrees per
		// second.
		transform.Rotate (0, 4, 0);
	}
}
