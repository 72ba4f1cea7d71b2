/*
 * Pressing E inside this trigger deactivates the key, moves the hint from int8 to int9, and
 * enables UpperDoor on UpperExit.
 */
using UnityEngine;

public class KEY2 : MonoBehaviour {
	
	bool playerNextToKey2;
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.E) && playerNextToKey2) {	
			// Once inactive, this object gets no more Update calls, so the pickup runs only once.
			gameObject.SetActive (false);
			GameObject.FindWithTag("Player").GetComponent<Hints>().int8.enabled = false;
			GameObject.FindWithTag("Player").GetComponent<Hints>().int9.enabled = true;
			GameObject.Find ("UpperExit").GetComponent<UpperDoor>().enabled = true;
		}
		
	}
	
	void OnTriggerEnter (Collider theCollider) {
		if (theCollider.tag == "Player") {
			playerNextToKey2 = true;
		}
	}
	
	void OnTriggerExit (Collider theCollider) {
		if (theCollider.tag == "Player") {
			playerNextToKey2 = false;
		}
		
	}
}
