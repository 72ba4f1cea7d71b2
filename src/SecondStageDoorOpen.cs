using UnityEngine;

public class SecondStageDoorOpen : MonoBehaviour
{
	private bool played;
	
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Plays the door animation once, on the first Update after being enabled.
		if (!played)
		{
			played = true;
			animation.Play("SecondStageDoor1");
		}
	}
}
