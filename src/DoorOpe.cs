using UnityEngine;

public class DoorOpe : MonoBehaviour {
	
	public bool door;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider coll)
	{
		// door is set once and never reset here; CornerDoor polls it every frame.
		if (coll.gameObject.name == "LobiDoor") 
		{
			door = true;
		}
	}
}
