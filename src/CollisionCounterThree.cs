/*
 * Breaks a target apart as hits arrive. Each counted collision raises a count shared by the whole
 * class. Hits one and two hide PieceOne and PieceTwo in finish. Hit three hides PieceThree,
 * disables the "e2" box collider, spawns chunks and starts last. last waits three seconds, removes
 * the chunks and the target, tallies the target in HuntProgress once, and pays 100 cash when the
 * level's total is met.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionCounterThree : MonoBehaviour {
	public GameObject PieceOne,PieceTwo,PieceThree,clone,chunks;
	/// <summary>
	/// Static, so all instances of this class share one count, and each instance's Start resets it
	/// to zero.
	/// </summary>
	static int count;
	public TextMesh tmCash;
	private bool counted,recentlyHit;
	// Use this for initialization
	void Start () {
		count = 0;
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision col){
		// Only non-backwall hits count, at most one per second via recentlyHit.
		if(!recentlyHit && col.collider.tag!="backwall"){
			recentlyHit = true;
			count++;
			Debug.Log(col.collider.name);
			Debug.Log(count);
			if(count == 3){
				PieceThree.SetActive(false);
				GameObject.FindWithTag("e2").GetComponent<BoxCollider>().enabled = false;
				clone=Instantiate(chunks,col.collider.transform.position,transform.rotation);
				StartCoroutine("last");
			}
			else{
				StartCoroutine("finish");
			}
		}
	}

	void OnCollisionExit(){
	}

	IEnumerator finish(){
		if(count==1){
			PieceOne.SetActive(false);
		}
		else if(count == 2){
			PieceTwo.SetActive(false);
		}
		yield return new WaitForSeconds(1);
		recentlyHit = false;
	}

	IEnumerator last(){
		yield return new WaitForSeconds(3);
		GameObject.FindWithTag("e2").GetComponent<CollisionCounterThree>().enabled = false;
		Destroy(clone,0);
		Destroy(gameObject);
		// counted ensures this target adds to the tally once.
		if(!counted){
			HuntProgress.target++;
			counted = true;
		}
		// Destroy only takes effect at the end of the frame, so this check still runs after it.
		if(HuntProgress.target == HuntProgress.total_target[Application.loadedLevel]){
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash")+100);
			tmCash.text = PlayerPrefs.GetInt("myCash")+" $";
		}
	}
}
