// Stand-ins for the first-person controller scripts of Unity's Standard Assets. The game's scripts
// only switch them on and off; walking and looking are the host's part.
using UnityEngine;

public class CharacterMotor : MonoBehaviour { }

public class MouseLook : MonoBehaviour { }
