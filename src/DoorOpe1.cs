using UnityEngine;

public class DoorOpe1 : MonoBehaviour {
	
	public bool door;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider coll)
	{
		// door is set once and never reset here; it is read by name match on "LobiDoor1".
		if (coll.gameObject.name == "LobiDoor1") 
		{
			door = true;
		}
	}
}
