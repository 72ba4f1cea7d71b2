using UnityEngine;

public class CornerDoor : MonoBehaviour {
	
	public GameObject player;
	public bool dooropened;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// dooropened makes the animation play once, even though DoorOpe.door stays true.
		if (player.GetComponent<DoorOpe>().door && !dooropened ) {
			animation.Play ("DoorAnim");
			dooropened = true;
		}
	    
	}
}
