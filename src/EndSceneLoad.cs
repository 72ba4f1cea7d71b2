using UnityEngine;

public class EndSceneLoad : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider coll)
	{
		// Any collider entering loads the scene; there is no tag check.
		Application.LoadLevel("NereyeGidiyorsun");
	}
}
