using UnityEngine;

/// <summary>
/// Marks what the player may carry with PickupObject. WallCube takes it away once a cube sits in
/// the wall.
/// </summary>
public class Pickupable : MonoBehaviour
{
}
