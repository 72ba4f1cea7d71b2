/*
 * Plays the UpperDoor animation once when the object starts.
 */
using UnityEngine;

public class UpperDoor : MonoBehaviour
{
 
	private bool played;
	
  
	void Start()
	{
		if (!played)
		{
			played = true;
			animation.Play("UpperDoor");
		}
	}

  
	void Update()
	{

    }
}
