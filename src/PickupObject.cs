using UnityEngine;

public class PickupObject : MonoBehaviour
{
	GameObject carried;

	// Update is called once per frame
	void Update()
	{
		// E takes up the nearest Pickupable within reach, or puts down what is carried.
		if (Input.GetKeyDown(KeyCode.E))
		{
			if (carried != null)
				dropObject();
			else
			{
				float nearest = 2F;
				foreach (Pickupable pickupable in FindObjectsOfType<Pickupable>())
				{
					float distance = Vector3.Distance(pickupable.transform.position, transform.position);
					if (distance <= nearest)
					{
						nearest = distance;
						carried = pickupable.gameObject;
					}
				}
				if (carried != null)
					carried.GetComponent<Rigidbody>().isKinematic = true;
			}
		}
		
		// What is carried stays with the player.
		if (carried != null)
			carried.transform.position = transform.position;
	}
	
	/// <summary>
	/// Lets go of the carried object; WallCube calls it once a cube sits in the wall.
	/// </summary>
	public void dropObject()
	{
		carried.GetComponent<Rigidbody>().isKinematic = false;
		carried = null;
	}
}
