/*
 * When this object touches a collider tagged Question1, it freezes the First Person Controller's
 * movement and mouse look, shows the ball, and plays eight question texts in turn. The coroutine
 * shows each text for two seconds, about sixteen seconds in all, then turns the same three
 * components back on, so the player regains control only after the last question.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChangeGUIText : MonoBehaviour {
	
	public GameObject ball;
	bool played = false;
	
	public Text Question01;
	public Text Question02;
	public Text Question03;
	public Text Question04;
	public Text Question05;
	public Text Question06;
	public Text Question07;
	public Text Question08;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each step activates one question's object, waits two seconds, then destroys that Text
	/// component, so Question01 to Question08 appear strictly in order.
	/// </summary>
	IEnumerator ChangingGUIText()
	{
		Question01.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question01);
		Question02.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question02);
		Question03.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question03);
		Question04.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question04);
		Question05.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question05);
		Question06.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question06);
		Question07.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question07);
		Question08.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		Destroy(Question08);

		// This undoes the three disables in OnTriggerEnter: CharacterMotor and MouseLook on the
		// controller, and MouseLook on its child at index 1.
		GameObject.Find("First Person Controller").GetComponent<CharacterMotor>().enabled = true;
		GameObject.Find("First Person Controller").GetComponent<MouseLook>().enabled = true;
		GameObject.Find("First Person Controller").transform.GetChild(1).gameObject.GetComponent<MouseLook>().enabled = true;
	}
	
	void OnTriggerEnter(Collider other)
	{		
		// played lets the questions run only once, as the coroutine destroys them; run again, it
		// would fail on the first one and leave the player frozen.
		if(played == false && other.tag == "Question1")
		{
			played = true;
			// StartCoroutine runs up to the first yield at once, so Question01 appears before the
			// lines below freeze the controller.
			StartCoroutine(ChangingGUIText());

			ball.SetActive(true);

			GameObject.Find("First Person Controller").GetComponent<CharacterMotor>().enabled = false;
			GameObject.Find("First Person Controller").GetComponent<MouseLook>().enabled = false;
			GameObject.Find("First Person Controller").transform.GetChild(1).gameObject.GetComponent<MouseLook>().enabled = false;
		}
	}
}
