using UnityEngine;

public class MapPointFollower : MonoBehaviour {
	public GameObject usercar;
	public GameObject point;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame, the marker copies the car's position 0.3 units higher, plus its rotation.
		point.transform.position = new Vector3 (usercar.transform.position.x, usercar.transform.position.y + 0.3f, usercar.transform.position.z);
		point.transform.rotation = usercar.transform.rotation;
	}
}
