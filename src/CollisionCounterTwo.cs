/*
 * Breaks a target apart as hits arrive. Each counted collision raises a count shared by the whole
 * class. Hits one and two hide PieceOne and PieceTwo in finish. Hit three hides PieceThree,
 * disables the "e1" box collider, spawns chunks and starts last. last waits three seconds, then
 * removes the chunks, PieceFour and the target. It tallies the target in HuntProgress once and
 * pays 100 cash when the level total is met.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionCounterTwo : MonoBehaviour {
	public GameObject PieceOne,PieceTwo,PieceThree,PieceFour,clone,chunks;
	/// <summary>
	/// Static, so all instances of this class share it, and each Start sets it back to zero.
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
		// Backwall hits never count; recentlyHit admits one hit per second.
		if(!recentlyHit && col.collider.tag!="backwall"){
			recentlyHit = true;
			count++;
			Debug.Log(col.collider.name);
			Debug.Log(count);
			if(count == 3){
				PieceThree.SetActive(false);
				GameObject.FindWithTag("e1").GetComponent<BoxCollider>().enabled = false;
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
		GameObject.FindWithTag("e1").GetComponent<CollisionCounterTwo>().enabled = false;
		Destroy(clone,0);
		PieceFour.SetActive(false);
		Destroy(gameObject);
		if(!counted){
			HuntProgress.target++;
			counted = true;
		}
		if(HuntProgress.target == HuntProgress.total_target[Application.loadedLevel]){
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			PlayerPrefs.SetInt("myCash",PlayerPrefs.GetInt("myCash")+100);
			tmCash.text = PlayerPrefs.GetInt("myCash")+" $";
		}
	}
}
