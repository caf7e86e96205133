using UnityEngine;

public class temporary : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Reports success immediately on start; needs GameDialogs on the MainCamera-tagged object.
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
