/*
 * Pressing E inside this trigger picks up the key: the object deactivates, which Door reads as
 * taken, and the hint moves from int2 to int3.
 */
using UnityEngine;

public class KEY : MonoBehaviour {
	
	bool playerNextToKey;
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.E) && playerNextToKey) {	
			gameObject.SetActive (false);
			
			GameObject.FindWithTag("Player").GetComponent<Hints>().int2.enabled = false;
			GameObject.FindWithTag("Player").GetComponent<Hints>().int3.enabled = true;
		}
		
	}
	
	void OnTriggerEnter (Collider theCollider) {
		if (theCollider.tag == "Player") {
			playerNextToKey = true;
		}
	}
	
	void OnTriggerExit (Collider theCollider) {
		if (theCollider.tag == "Player") {
			playerNextToKey = false;
		}
		
	}
}
