/*
 * Runs a timed question sequence started by touching GiveTask: OnGUI then shows Textures[Index]
 * full screen, and Timer reschedules itself with Invoke, stepping Index from 0 to 3 while the
 * player's movement and look are disabled. It then picks a random entry and enables a matching
 * colored key for the Door. Once Index is not below ElapsedTime, it restores input and disables
 * this component. Audio, called every frame, plays each index's clip once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Question01 : MonoBehaviour
{	
	/// <summary>
	/// Timer keeps advancing only while Index is below this value; setting it to -1 ends the chain
	/// on the next call.
	/// </summary>
	public int ElapsedTime;
	private AudioSource source;
	public List<Texture> Textures = new List<Texture>();
	public List<AudioClip> AudioClips = new List<AudioClip>();
	public int Index = 0;
	public bool end;
	private bool played, played2, played3, played4, played5, played6, played7, played8, played9;

	// Use this for initialization
	void Start ()
	{
		source = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update ()
	{
		Audio();
	}

	void RandomQuest()
	{
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "GiveTask")
		{
			end = true;
			// Starts the Timer chain; each Timer call schedules the next one with Invoke until
			// Index is no longer below ElapsedTime.
			Invoke("Timer", 0F);
		}
				
	}
	
	void Audio()
	{
		if (Index == 0 && !played)
		{
			played = true;
			source.PlayOneShot(AudioClips[0]);
		}
		
		if (Index == 1 && !played2)
		{
			played2 = true;
			source.PlayOneShot(AudioClips[1]);
		}
		
		if (Index == 2 && !played3)
		{
			played3 = true;
			source.PlayOneShot(AudioClips[2]);
		}
		
		if (Index == 3 && !played4)
		{
			played4 = true;
			source.PlayOneShot(AudioClips[3]);
		}
		
		if (Index == 4 && !played4)
		{
			played4 = true;
			source.PlayOneShot(AudioClips[4]);
		}
		
		if (Index == 5 && !played5)
		{
			played5 = true;
			source.PlayOneShot(AudioClips[5]);
		}
		
		if (Index == 6 && !played6)
		{
			played6 = true;
			source.PlayOneShot(AudioClips[6]);
		}
		
		if (Index == 7 && !played7)
		{
			played7 = true;
			source.PlayOneShot(AudioClips[7]);
		}
		
		if (Index == 8 && !played8)
		{
			played8 = true;
			source.PlayOneShot(AudioClips[8]);
		}
		
		if (Index == 9 && !played9)
		{
			played9 = true;
			source.PlayOneShot(AudioClips[9]);
		}
	}
	
	void Timer()
	{
		if (Index<ElapsedTime)
		{
			if (Index >= 3)
			{
				// Integer Random.Range excludes its maximum, so this yields 4 to 8; the name of
				// the texture at that index chooses the key color.
				Index = Random.Range(4,9);
				
				if (Textures[Index].name.Contains("orange"))
				{
					// Finds one numbered key, such as OrangeKey1 to OrangeKey10, enables its KEY
					// script and makes it the key the Door expects.
					GameObject obj = GameObject.Find("OrangeKey"+ Random.Range(1,11));
					obj.GetComponent<KEY>().enabled = true;
					GameObject.Find("Door").GetComponent<Door>().Key = obj;
					source.PlayOneShot(AudioClips[4]);
				}
				
				if (Textures[Index].name.Contains("yellow"))
				{
					GameObject obj = GameObject.Find("YellowKey"+ Random.Range(1,5));
					obj.GetComponent<KEY>().enabled = true;
					GameObject.Find("Door").GetComponent<Door>().Key = obj;	
					source.PlayOneShot(AudioClips[7]);
				}
				
				if (Textures[Index].name.Contains("pink"))
				{	
					GameObject obj = GameObject.Find("PinkKey"+ Random.Range(1,11));
					obj.GetComponent<KEY>().enabled = true;
					GameObject.Find("Door").GetComponent<Door>().Key = obj;
					source.PlayOneShot(AudioClips[5]);
				}
				
				if (Textures[Index].name.Contains("red"))
				{
					GameObject obj = GameObject.Find("RedKey"+ Random.Range(1,11));
					obj.GetComponent<KEY>().enabled = true;
					GameObject.Find("Door").GetComponent<Door>().Key = obj;
					source.PlayOneShot(AudioClips[6]);
				}
				
				if (Textures[Index].name.Contains("blue"))
				{
					GameObject obj = GameObject.Find("BlueKey"+ Random.Range(1,11));
					obj.GetComponent<KEY>().enabled = true;
					GameObject.Find("Door").GetComponent<Door>().Key = obj;
					source.PlayOneShot(AudioClips[8]);
				}
				
				// With ElapsedTime at -1, the Timer call one second later takes the restore
				// branch, since Index is at least 4.
				ElapsedTime = -1;
				Invoke("Timer", 1F);
			}
			
			else
			{
			Index += 1;
			
			// Delays are 1.5 s after Index becomes 1, 1 s after 2 and 2 s after 3. With
			// ElapsedTime 5, the random pick happens about 4.5 s after the trigger.
			if (Index == 1)
			Invoke("Timer", 1.5F);
			
			else if (Index == 2)
			Invoke("Timer", 1F);
						
			else
				Invoke("Timer", 2F);
				
			GameObject.Find("First Person Controller").GetComponent<CharacterMotor>().enabled = false;
			GameObject.Find("First Person Controller").GetComponent<MouseLook>().enabled = false;
			GameObject.Find("First Person Controller").transform.GetChild(1).gameObject.GetComponent<MouseLook>().enabled = false;
			}
		}
		
		else
		{	
		GameObject.Find("First Person Controller").GetComponent<Question01>().enabled = false;
		GameObject.Find("First Person Controller").GetComponent<CharacterMotor>().enabled = true;
		GameObject.Find("First Person Controller").GetComponent<MouseLook>().enabled = true;
		GameObject.Find("First Person Controller").transform.GetChild(1).gameObject.GetComponent<MouseLook>().enabled = true;	
		}
	}
	
	 void OnGUI()
	{
		if (end == true)
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Textures[Index]);
	}

}
