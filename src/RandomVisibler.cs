/*
 * Hides seven distinct random children at start and turns their colliders into triggers. It then
 * counts the insertions reported through inserted; the seventh enables the door opener on
 * SeconDoor1 and switches the player's hint from int5 to int6.
 */
using UnityEngine;

public class RandomVisibler : MonoBehaviour
{
 	private int insertedCubeCount = 0;
	private bool played;
	public void inserted()
	{
		insertedCubeCount++;
		if (!played)
		if (insertedCubeCount == 7)
		{
			played = true;
			GameObject.Find("SeconDoor1").GetComponent<SecondStageDoorOpen>().enabled = true;
			GameObject.FindWithTag("Player").GetComponent<Hints>().int5.enabled = false;
			GameObject.FindWithTag("Player").GetComponent<Hints>().int6.enabled = true;
			
        }
    }
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < 7; i++)
        {
            int index;
            do
            {
                // Rerolls until it hits a child that is still rendered, so no child is hidden
                // twice; this needs at least seven children.
                index = Random.Range(0, transform.childCount);
            } while (!transform.GetChild(index).renderer.enabled);
            transform.GetChild(index).renderer.enabled = false;
            transform.GetChild(index).collider.isTrigger = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
