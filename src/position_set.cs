using UnityEngine;

public class position_set : MonoBehaviour {
	// Use this for initialization
	public GameObject object1;
	public GameObject object2;
	public GameObject tar3;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so object1 overrides any other movement and mirrors object2.
		object1.transform.position = object2.transform.position;
		object1.transform.rotation = object2.transform.rotation;
	}

	// Sent up from the MainCamera by JoystickRobotSequence: follow the robot.
	void SetTar3 () {
		object2 = tar3;
	}
}
