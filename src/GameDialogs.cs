using UnityEngine;

public class GameDialogs : MonoBehaviour {
	public GameObject SuccessDialog;

	// Shows the success dialog when a level is cleared.
	public void Dia_Success () {
		SuccessDialog.SetActive (true);
	}
}
