/*
 * Swaps the visible hint as the player reaches named triggers. Each of five names disables one
 * hint and enables the next, once per name because of its own played flag. KEY and KEY2 do the
 * int2 to int3 and int8 to int9 swaps.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hints : MonoBehaviour {
	
	public Text int1;
	public Text int2;
	public Text int3;
	public Text int4;
	public Text int5;
	public Text int6;
	public Text int7;
	public Text int8;
	public Text int9;
	
	bool played = false;
	bool played2 = false;
	bool played3 = false;
	bool played4 = false;
	bool played5 = false;

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// The numbers at the right of each check mark the step order; the names differ, so one
	/// collider matches only one step.
	/// </summary>
	void OnTriggerEnter (Collider coll)
	{
		if (played == false && coll.gameObject.name == "GiveTask") 		// 1
		{
			
			played = true;
			int1.enabled = false;
			int2.enabled = true;
		}
		if (played2 == false && coll.gameObject.name == "ExitStage1") {	// 2
			played2 = true;
			int3.enabled = false;
			int4.enabled = true;
		}
		
		if (played3 == false && coll.gameObject.name == "GiveTask2") {  // 3
			played3 = true;
			int4.enabled = false;
			int5.enabled = true;
		}
		if (played4 == false && coll.gameObject.name == "UpperTask"){ // 4
			played4 = true;
			int6.enabled = false;
			int7.enabled = true;
		}
		if(played5 == false && coll.gameObject.name == "GiveTask3"){ // 5
			played5 = true;
			int7.enabled = false;
			int8.enabled = true;
		}
	
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
