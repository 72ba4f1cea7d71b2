/*
 * Adds a WallCube to seven distinct random entries of array at start, rerolling any entry that
 * already has one.
 */
using UnityEngine;

public class RandowSpawn : MonoBehaviour
{
	public GameObject[] array;
	
	// Use this for initialization
	void Start()
	{
		for (int i = 0; i < 7; i++)
		{
			int index = Random.Range(0, array.Length);

			while (array[index].GetComponent<WallCube>() != null)
				index = Random.Range(0, array.Length);

			array[index].AddComponent<WallCube>();
		}
	}
	
}
