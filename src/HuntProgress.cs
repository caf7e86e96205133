using UnityEngine;

public class HuntProgress : MonoBehaviour {
	// Targets destroyed in the loaded level.
	public static int target;
	// Targets to destroy on each level index: e1 and e2.
	public static int[] total_target = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
	// Use this for initialization
	void Start () {
		target = 0;
	}
}
