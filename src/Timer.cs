using UnityEngine;

public class Timer : MonoBehaviour
{
	public float timer;
	
	// Use this for initialization
	void Start()
	{
		Screen.showCursor = false;
	}

	// Update is called once per frame
	void Update()
	{
		timer -= Time.deltaTime;

		// At zero, reloading the current scene restarts the level and re-rolls all random
		// placement.
		if (timer <= 0)
		{
			timer = 0;

			Application.LoadLevel(Application.loadedLevelName);
		}
	}

	void OnGUI()
	{
		GUI.Box(new Rect(10, 10, 80, 20), "Time:" + timer.ToString("0"));
	}
}
