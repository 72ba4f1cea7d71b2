/*
 * Builds the escape-room level in code: a player object carrying the hint labels, the briefing's
 * slides and clips, the question labels and the look scripts, then trigger zones, doors, the
 * coloured keys, the wall and the boxes. Build is registered with Engine under Name, and
 * Application.Load calls it after it has cleared every object. Place gives each object an x of its
 * own, 10 apart. Unit colliders overlap only when closer than 1 on each axis, so moving the player
 * onto one object touches that object alone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level, built in code in place of the scene: each object under the name and tag that the
/// scripts look up. Art, sound and texts are blank placeholders that carry only their names.
/// </summary>
public static class Level
{
	public const string Name = "EscapeRoom";
	static int placed;

	// A new object with a unit collider, at a spot of its own far from all others.
	static GameObject Place(string name, bool trigger)
	{
		GameObject obj = new GameObject(name);
		// The first placed object sits at x=10 and the fifth at x=50. The player is never placed,
		// so it starts at the origin and touches nothing.
		obj.transform.position = new Vector3(10 * ++placed, 0, 0);
		obj.AddComponent<Collider>().isTrigger = trigger;
		return obj;
	}

	static Text Label(string name, bool shown)
	{
		Text label = new GameObject(name).AddComponent<Text>();
		label.text = name;
		label.enabled = shown;
		return label;
	}

	static T Named<T>(string name) where T : Object, new()
	{
		T asset = new T();
		asset.name = name;
		return asset;
	}

	public static void Build()
	{
		// Resetting the counter makes a reload put every object at the same spot again.
		placed = 0;
		GameObject player = new GameObject("First Person Controller");
		player.tag = "Player";
		player.AddComponent<Collider>();
		Hints hints = player.AddComponent<Hints>();
		// At the start only int1 is shown and the other eight labels are hidden.
		hints.int1 = Label("int1", true);
		hints.int2 = Label("int2", false);
		hints.int3 = Label("int3", false);
		hints.int4 = Label("int4", false);
		hints.int5 = Label("int5", false);
		hints.int6 = Label("int6", false);
		hints.int7 = Label("int7", false);
		hints.int8 = Label("int8", false);
		hints.int9 = Label("int9", false);
		Question01 briefing = player.AddComponent<Question01>();
		briefing.ElapsedTime = 10;
		// GUI.DrawTexture prints a texture by its name in brackets, which is how the tests read
		// "[slide1]" or a colour.
		foreach (string slide in new[] { "slide0", "slide1", "slide2", "slide3", "orange", "yellow", "pink", "red", "blue" })
			briefing.Textures.Add(Named<Texture>(slide));
		for (int i = 0; i < 10; i++)
			briefing.AudioClips.Add(Named<AudioClip>("clip" + i));
		player.AddComponent<AudioSource>();
		player.AddComponent<DoorOpe>();
		player.AddComponent<DoorOpe1>();
		player.AddComponent<PickupObject>();
		ChangeGUIText questions = player.AddComponent<ChangeGUIText>();
		questions.ball = new GameObject("Ball");
		questions.ball.SetActive(false);
		Text[] texts = new Text[8];
		for (int i = 0; i < 8; i++)
		{
			texts[i] = Label("Question0" + (i + 1), true);
			// Each label itself is enabled, but its object is inactive, so FindObjectsOfType and
			// the screen skip it until something activates it.
			texts[i].gameObject.SetActive(false);
		}
		questions.Question01 = texts[0];
		questions.Question02 = texts[1];
		questions.Question03 = texts[2];
		questions.Question04 = texts[3];
		questions.Question05 = texts[4];
		questions.Question06 = texts[5];
		questions.Question07 = texts[6];
		questions.Question08 = texts[7];
		player.AddComponent<CharacterMotor>();
		player.AddComponent<MouseLook>();
		// Graphics has to be the player's child 0 and Main Camera child 1, because the tests reach
		// the camera's MouseLook through GetChild(1).
		new GameObject("Graphics").transform.parent = player.transform;
		GameObject camera = new GameObject("Main Camera");
		camera.transform.parent = player.transform;
		camera.AddComponent<MouseLook>();

		new GameObject("Timer").AddComponent<Timer>().timer = 300;
		foreach (string zone in new[] { "GiveTask", "ExitStage1", "GiveTask2", "UpperTask", "GiveTask3", "LobiDoor", "LobiDoor1" })
			Place(zone, true);
		Place("QuestionZone", true).tag = "Question1";
		Place("DoorTrigger", true).AddComponent<DoorTrigger>();
		GameObject spaceDoor = Place("SpaceDoor", true);
		spaceDoor.AddComponent<FinalDoorClose>();
		spaceDoor.AddComponent<Animation>();
		Place("EndScene", true).AddComponent<EndSceneLoad>();
		GameObject door = Place("Door", true);
		door.AddComponent<Door>();
		door.AddComponent<Animation>();

		// Gives 44 keys named like OrangeKey3, ten for each colour except Yellow, which has four.
		// Each key is disabled.
		foreach (KeyValuePair<string, int> colour in new Dictionary<string, int> { { "Orange", 10 }, { "Yellow", 4 }, { "Pink", 10 }, { "Red", 10 }, { "Blue", 10 } })
			for (int i = 1; i <= colour.Value; i++)
				Place(colour.Key + "Key" + i, true).AddComponent<KEY>().enabled = false;
		Place("UpperKey", true).AddComponent<KEY2>();
		// These colliders are not triggers, and neither is the player's, so walking onto them
		// raises no trigger message.
		GameObject upperExit = Place("UpperExit", false);
		upperExit.AddComponent<UpperDoor>().enabled = false;
		upperExit.AddComponent<Animation>();
		GameObject secondDoor = Place("SeconDoor1", false);
		secondDoor.AddComponent<SecondStageDoorOpen>().enabled = false;
		secondDoor.AddComponent<Animation>();
		GameObject cornerDoor = Place("CornerDoor", false);
		cornerDoor.AddComponent<CornerDoor>().player = player;
		cornerDoor.AddComponent<Animation>();

		GameObject wall = new GameObject("Wall");
		wall.AddComponent<RandomVisibler>();
		GameObject[] cubes = new GameObject[10];
		// Bricks and boxes alternate in x. The i-th brick is the wall's child i, which "walk
		// Wall/i" reaches, and the boxes are named Box1 to Box10.
		for (int i = 0; i < 10; i++)
		{
			GameObject brick = Place("Cube", false);
			brick.AddComponent<Renderer>();
			brick.transform.parent = wall.transform;
			cubes[i] = Place("Box" + (i + 1), false);
			cubes[i].AddComponent<Pickupable>();
			cubes[i].AddComponent<Rigidbody>();
		}
		new GameObject("Spawner").AddComponent<RandowSpawn>().array = cubes;
	}
}
