using UnityEngine;

public class DoorTrigger : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerExit (Collider coll)
	{
		// Matched by object name rather than tag; closes the object named "Door".
		if (coll.name == "First Person Controller") 
		{
			GameObject.Find ("Door").animation.Play("DoorClose");
		}
		
	}
}
