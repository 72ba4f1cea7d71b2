/*
 * Snaps a cube into a trigger slot named Cube. It moves to the slot, reports to the RandomVisibler
 * on the slot's parent, hides the slot and makes the player drop it. It then becomes kinematic and
 * loses its Pickupable component.
 */
using UnityEngine;

public class WallCube : MonoBehaviour
{
    bool placed;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider coll)
    {
        if (!placed && coll.name == "Cube")
        {
            transform.position = coll.transform.position;
            coll.transform.parent.GetComponent<RandomVisibler>().inserted();
            coll.gameObject.SetActive(false);
            GameObject.Find("First Person Controller").GetComponent<PickupObject>().dropObject();
            placed = true;
            Destroy(GetComponent<Pickupable>());
            rigidbody.isKinematic = true;
        }
    }
}
