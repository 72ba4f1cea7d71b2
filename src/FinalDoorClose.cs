using UnityEngine;

public class FinalDoorClose : MonoBehaviour {
	
	bool played = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter()
	{
		// played makes the close animation run only on the first entry by any collider.
		if (played == false) 
		{
			played = true;
			animation.Play("SpaceDoorClose");
		}
	}
}
