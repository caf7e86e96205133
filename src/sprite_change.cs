using UnityEngine;

/// <summary>
/// Only holds two sprites; this script does nothing with them itself.
/// </summary>
public class sprite_change : MonoBehaviour {
	public Sprite FirstSprite;
	public Sprite SecondSprite;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
