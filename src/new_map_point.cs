using UnityEngine;

public class new_map_point : MonoBehaviour {
	public GameObject usercar;
	public GameObject point;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Follows the car on x and z only; the marker keeps its own height.
		point.transform.position = new Vector3 (usercar.transform.position.x, point.transform.position.y, usercar.transform.position.z);
	}
}
