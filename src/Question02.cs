using UnityEngine;

public class Question02 : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
	
	}

	// Update is called once per frame
	void Update()
	{

    }
}
