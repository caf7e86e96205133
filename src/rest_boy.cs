/*
 * When a trigger collider tagged "hello" enters, deactivates it and starts a coroutine that swaps
 * OriginalBoy for ReplacementBoy, hides parking, then shows the success dialog a second later.
 */
using UnityEngine;
using System.Collections;

public class rest_boy : MonoBehaviour {
	public GameObject ReplacementBoy;
	public GameObject OriginalBoy;
	public GameObject parking;
	public GameObject joystick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider collision)
    {
        
        Debug.Log("hello");
        if (collision.tag == "hello")
        {
            print("aaaaaaaaaaaaaa");

            StartCoroutine("done");
            // The coroutine runs on this object, so deactivating the entering one does not stop
            // it.
            collision.gameObject.SetActive(false);
        }
       
    }
    IEnumerator done()
    {
        ReplacementBoy.SetActive(true);
        OriginalBoy.SetActive(false);
        parking.SetActive(false); 
        yield return new WaitForSeconds(1.0f);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }
}
