/*
 * Plays one job per test through Program.Play, so each command also runs its frames and prints the
 * screen. The constructor sends console output to a fresh writer and loads the level anew. Count
 * then reads the printed lines: sounds, animations played and levels loaded. The engine's state is
 * static, so parallel tests would share one scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene is one for all, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/jobs.md, played with the player's commands on the level that example/
/// builds; the rules the jobs rest on go with the job that meets them.
/// </summary>
public class JobTests
{
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// The output is redirected before Load, so the first "level EscapeRoom loaded" is counted
		// too.
		System.Console.SetOut(output);
		Program.Load();
	}

	static void Play(params string[] lines)
	{
		foreach (string line in lines)
			Program.Play(line);
	}

	/// <summary>
	/// Found by name among active objects, so it is null once a level without a player has loaded.
	/// </summary>
	static GameObject Player { get { return GameObject.Find("First Person Controller"); } }
	static Hints Hints { get { return Player.GetComponent<Hints>(); } }

	/// <summary>
	/// Counts whole lines after trimming, so "sound clip1" does not also match a longer line.
	/// </summary>
	int Count(string line) { return output.ToString().Split('\n').Count(l => l.Trim() == line); }

	// Whether movement and both look scripts are all in the given state.
	static bool Controls(bool enabled)
	{
		// Child 1 is the Main Camera, which holds the second MouseLook.
		return Player.GetComponent<CharacterMotor>().enabled == enabled && Player.GetComponent<MouseLook>().enabled == enabled
			&& Player.transform.GetChild(1).GetComponent<MouseLook>().enabled == enabled;
	}

	static GameObject Briefing()
	{
		// The walk runs 0.2 s and the wait 6 s. That passes the 5.7 s the briefing test shows the
		// slides for, so the controls are back afterwards.
		Play("walk GiveTask", "wait 6");
		return GameObject.Find("Door").GetComponent<Door>().Key;
	}

	[Fact]
	public void Briefing_ShowsTheSlidesWithThePlayerFrozenThenEnablesOneKeyOfTheDrawnColour()
	{
		Play("walk GiveTask");
		Assert.False(Hints.int1.enabled);
		Assert.True(Hints.int2.enabled);
		Assert.Contains("[slide1]", Engine.Drawn);
		Assert.True(Controls(false));
		Play("wait 1.5");
		Assert.Contains("[slide2]", Engine.Drawn);
		Play("wait 1");
		Assert.Contains("[slide3]", Engine.Drawn);
		// A product of counts is 1 only when each of the three clips sounded exactly once.
		Assert.Equal(1, Count("sound clip1") * Count("sound clip2") * Count("sound clip3"));
		Play("wait 2");
		// Exactly one bracketed texture is drawn by now: the drawn colour, such as "[pink]". It is
		// matched against the lower-cased key name, such as "pinkkey7".
		string colour = Engine.Drawn.Single(d => d.StartsWith("[")).Trim('[', ']');
		GameObject key = GameObject.Find("Door").GetComponent<Door>().Key;
		Assert.StartsWith(colour, key.name.ToLower());
		Assert.Equal(new[] { key.GetComponent<KEY>() }, Object.FindObjectsOfType<KEY>().Where(k => k.enabled));
		Assert.True(Controls(false));
		Play("wait 1");
		Assert.DoesNotContain(Engine.Drawn, d => d.StartsWith("["));
		Assert.True(Controls(true));
	}

	[Fact]
	public void TakingTheKey_OnlyTheChosenKeyOfTheColourGoes()
	{
		GameObject key = Briefing();
		// Same colour, another number: "PinkKey7" gives "PinkKey1" and "PinkKey1" gives
		// "PinkKey2". Yellow's four keys still cover both cases.
		string other = key.name.Substring(0, key.name.IndexOf("Key") + 3) + (key.name.EndsWith("Key1") ? 2 : 1);
		Play("walk " + other, "press E");
		Assert.NotNull(GameObject.Find(other));
		Assert.True(Hints.int2.enabled);
		Play("walk " + key.name, "press E");
		Assert.False(key.activeSelf);
		Assert.False(Hints.int2.enabled);
		Assert.True(Hints.int3.enabled);
	}

	[Fact]
	public void Door_HoldsShutWhileTheKeyIsThereThenOpensOnce()
	{
		GameObject key = Briefing();
		// Pressing E at the door before the key is taken plays nothing.
		Play("walk Door", "press E");
		Assert.Equal(0, Count("Door plays DoorOpen"));
		// The last E is pressed with the door already open, and the count must stay 1.
		Play("walk " + key.name, "press E", "walk Door", "press E", "press E");
		Assert.Equal(1, Count("Door plays DoorOpen"));
	}

	[Fact]
	public void DoorTrigger_ClosesTheDoorWhenThePlayerLeaves()
	{
		Play("walk DoorTrigger");
		Assert.Equal(0, Count("Door plays DoorClose"));
		// Walking onto Box1 leaves the trigger, which raises OnTriggerExit.
		Play("walk Box1");
		Assert.Equal(1, Count("Door plays DoorClose"));
	}

	[Fact]
	public void Hints_EachZoneSwapsItsHintOnce()
	{
		// The earlier hints are switched on by hand, so each zone is met in the state it expects.
		Hints.int3.enabled = true;
		Play("walk ExitStage1");
		Assert.False(Hints.int3.enabled);
		Assert.True(Hints.int4.enabled);
		Play("walk GiveTask2");
		Assert.False(Hints.int4.enabled);
		Assert.True(Hints.int5.enabled);
		Hints.int6.enabled = true;
		Play("walk UpperTask");
		Assert.False(Hints.int6.enabled);
		Assert.True(Hints.int7.enabled);
		Play("walk GiveTask3");
		Assert.False(Hints.int7.enabled);
		Assert.True(Hints.int8.enabled);
		// In the second round no zone may swap again, so all four hints stay shown.
		Hints.int3.enabled = Hints.int4.enabled = Hints.int6.enabled = Hints.int7.enabled = true;
		Play("walk ExitStage1", "walk GiveTask2", "walk UpperTask", "walk GiveTask3");
		Assert.True(Hints.int3.enabled && Hints.int4.enabled && Hints.int6.enabled && Hints.int7.enabled);
	}

	[Fact]
	public void PickupObject_CarriesACubeUntilEIsPressedAgain()
	{
		GameObject cube = GameObject.Find("Box1");
		Vector3 spot = GameObject.Find("Box2").transform.position;
		// Box1 lies within the 2-unit reach, while the nearest other Pickupable is 10 away.
		Play("walk Box1", "press E", "walk Box2");
		Assert.Equal(spot, cube.transform.position);
		Assert.True(cube.GetComponent<Rigidbody>().isKinematic);
		Play("press E", "walk Box3");
		Assert.Equal(spot, cube.transform.position);
		Assert.False(cube.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void WallPuzzle_SevenFittingCubesFillSevenGapsAndOpenTheSecondDoor()
	{
		Transform wall = GameObject.Find("Wall").transform;
		// The gaps are the bricks whose renderer is off.
		int[] gaps = Enumerable.Range(0, wall.childCount).Where(i => !wall.GetChild(i).renderer.enabled).ToArray();
		GameObject[] cubes = Object.FindObjectsOfType<WallCube>().Select(c => c.gameObject).ToArray();
		Assert.Equal(7, gaps.Length);
		Assert.Equal(7, cubes.Length);
		// A Pickupable without WallCube fills no gap.
		GameObject misfit = Object.FindObjectsOfType<Pickupable>().First(p => p.GetComponent<WallCube>() == null).gameObject;
		Play("walk " + misfit.name, "press E", "walk Wall/" + gaps[0], "walk Wall/" + gaps[1]);
		Assert.Equal(wall.GetChild(gaps[1]).position, misfit.transform.position);
		// The misfit passed through gap 0 and now sits on gap 1, yet gap 0's brick stays active.
		Assert.True(wall.GetChild(gaps[0]).gameObject.activeSelf);
		Play("press E");
		for (int i = 0; i < 7; i++)
		{
			Play("walk " + cubes[i].name, "press E", "walk Wall/" + gaps[i], "walk Box1");
			Assert.Equal(wall.GetChild(gaps[i]).position, cubes[i].transform.position);
			Assert.False(wall.GetChild(gaps[i]).gameObject.activeSelf);
			// The second door plays only once the seventh cube is in place.
			Assert.Equal(i == 6 ? 1 : 0, Count("SeconDoor1 plays SecondStageDoor1"));
		}
		Assert.False(Hints.int5.enabled);
		Assert.True(Hints.int6.enabled);
	}

	[Fact]
	public void UpperKey_GoesAndOpensTheUpperExit()
	{
		GameObject key = GameObject.Find("UpperKey");
		Play("walk UpperKey", "press E");
		Assert.False(key.activeSelf);
		Assert.False(Hints.int8.enabled);
		Assert.True(Hints.int9.enabled);
		Assert.Equal(1, Count("UpperExit plays UpperDoor"));
	}

	[Fact]
	public void LobbyDoors_TheCornerDoorOpensOnceAndLobiDoor1RaisesItsFlag()
	{
		Play("walk LobiDoor", "walk Box1", "walk LobiDoor");
		Assert.Equal(1, Count("CornerDoor plays DoorAnim"));
		Assert.False(Player.GetComponent<DoorOpe1>().door);
		Play("walk LobiDoor1");
		Assert.True(Player.GetComponent<DoorOpe1>().door);
	}

	[Fact]
	public void Questions_ShowTwoSecondsEachWithThePlayerFrozen()
	{
		GameObject ball = Player.GetComponent<ChangeGUIText>().ball;
		Play("walk QuestionZone");
		Assert.True(ball.activeSelf);
		for (int i = 1; i <= 8; i++)
		{
			Assert.Equal(new[] { "Question0" + i }, Object.FindObjectsOfType<Text>().Where(t => t.name.StartsWith("Question")).Select(t => t.text));
			Assert.True(Controls(false));
			Play("wait 2");
		}
		Assert.DoesNotContain(Object.FindObjectsOfType<Text>(), t => t.name.StartsWith("Question"));
		Assert.True(Controls(true));
		// Entering the zone again must not freeze the player.
		Play("walk Box1", "walk QuestionZone");
		Assert.True(Controls(true));
	}

	[Fact]
	public void FinalDoor_ClosesOnTheFirstEntryOnly()
	{
		Play("walk SpaceDoor", "walk Box1", "walk SpaceDoor");
		Assert.Equal(1, Count("SpaceDoor plays SpaceDoorClose"));
	}

	[Fact]
	public void EndScene_LoadsTheNextLevel()
	{
		Play("walk EndScene");
		Assert.Equal("NereyeGidiyorsun", Application.loadedLevelName);
		// Only EscapeRoom is registered, so loading another level leaves the scene empty.
		Assert.Null(Player);
	}

	[Fact]
	public void Timer_CountsDownThenReloadsTheLevel()
	{
		Assert.False(Screen.showCursor);
		GameObject player = Player;
		Play("walk GiveTask", "wait 10");
		// The walk and the wait add up to 10.2 s, so the timer shows 290.
		Assert.Contains("Time:290", Engine.Drawn);
		Play("wait 300");
		// One load came from the constructor and the second from the timer.
		Assert.Equal(2, Count("level EscapeRoom loaded"));
		Assert.NotSame(player, Player);
		// The reloaded level starts fresh: int1 is shown and there are seven gaps again.
		Assert.True(Hints.int1.enabled);
		Transform wall = GameObject.Find("Wall").transform;
		Assert.Equal(7, Enumerable.Range(0, wall.childCount).Count(i => !wall.GetChild(i).renderer.enabled));
	}
}
