/*
 * Plays DoorOpen on the object named Door once, when E is pressed while a Player-tagged collider
 * is inside this trigger.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	
	public AnimationClip doorOpen;
	public AnimationClip doorClose;
	bool played = false;
	public GameObject Key;
	
	bool playerNextToDoor;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		// An inactive Key means KEY's pickup has run; played keeps the door from reopening.
		if (played == false && Input.GetKeyDown(KeyCode.E) && playerNextToDoor && Key.activeSelf == false) 
		{
			
			played = true;
			GameObject.Find("Door").animation.Play("DoorOpen");
			
		}
		
	}
	
	void OnTriggerEnter(Collider theCollider) {
		if (theCollider.tag == "Player") {
			playerNextToDoor = true;
		}
	}
	
	void OnTriggerExit(Collider theCollider) {
		if (theCollider.tag == "Player") {
			playerNextToDoor = false;
		}
	}
	
}
