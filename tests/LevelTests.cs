/*
 * Tests each level by building it through Program's Build methods, driving frames with Run and
 * checking active flags, positions, PlayerPrefs and the time scale. Objects, the engine's scene,
 * HuntProgress.target, PlayerPrefs and Time.timeScale are static and outlive a test. Each Build
 * starts with Load, which clears the scene and Objects, and the constructor restores the time
 * scale.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Program;

// Each test builds its level through the example and runs its frames.
public class LevelTests {
	public LevelTests () {
		// The robot test ends with a time scale of 0. At 0 the engine clock stops, so no wait
		// would ever wake.
		Time.timeScale = 1f;
	}

	static GameObject O (string name) => Objects[name];

	/// <summary>
	/// This reads only the active flag. A destroyed object can still read true, so destruction is
	/// checked with GameObject.Find.
	/// </summary>
	static bool Shows (string name) => Objects[name].activeSelf;

	static void Hunt () {
		BuildHunt (1);
		// One frame runs every Start before any strike.
		Run (0.1f);
	}

	// Three strikes 1.5 s apart, each hiding a piece.
	static void StrikeThrice (params string[] targets) {
		for (int i = 1; i <= 3; i++) {
			foreach (var target in targets) {
				Strike (O (target), O ("car"));
				// Piece i hides at once on strike i. The 1.5 s run that follows puts the next
				// strike more than a second later, so it counts.
				Assert.False (Shows (target + " piece " + i));
			}
			Run (1.5f);
		}
	}

	[Fact]
	public void TargetE1BreaksAfterThreeStrikes () {
		// The first frame's Start has to reset this, or one broken target would look like two.
		HuntProgress.target = 1; // left from another level
		Hunt ();
		StrikeThrice ("e1");
		Assert.NotNull (GameObject.Find ("chunks(Clone)"));
		// The chunks clone exists right after the third strike. A further 1.5 s removes it
		// together with e1.
		Run (1.5f);
		Assert.Null (GameObject.Find ("e1"));
		Assert.Null (GameObject.Find ("chunks(Clone)"));
		Assert.False (Shows ("success dialog"));
	}

	[Fact]
	public void ClearingBothTargetsShowsSuccessAndPays () {
		// Cash in PlayerPrefs carries over from other tests, so only the rise of 100 is checked.
		int cash = PlayerPrefs.GetInt ("myCash");
		Hunt ();
		StrikeThrice ("e1", "e2");
		Run (1.5f);
		Assert.True (Shows ("success dialog"));
		Assert.Equal (cash + 100, PlayerPrefs.GetInt ("myCash"));
		Assert.Equal (cash + 100 + " $", O ("cash").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void BackWallHitsAndStrikesWithinASecondDontCount () {
		Hunt ();
		Strike (O ("e1"), O ("back wall"));
		Assert.True (Shows ("e1 piece 1"));
		Strike (O ("e1"), O ("car"));
		// A 0.5 s gap is under a second, so the second strike leaves piece 2 shown.
		Run (0.5f);
		Strike (O ("e1"), O ("car"));
		Assert.True (Shows ("e1 piece 2"));
	}

	[Fact]
	public void MarkersRigAndCoinFollowEachFrame () {
		Hunt ();
		var car = O ("car").transform;
		car.position = new Vector3 (1, 2, 3);
		car.rotation.eulerAngles = new Vector3 (0, 90, 0);
		Run (0.1f);
		// With the car at (1, 2, 3): the marker sits 0.3 higher, the map point keeps y 10, and
		// after two frames in all the coin has turned 8°.
		Assert.Equal (new Vector3 (1, 2.3f, 3), O ("marker").transform.position);
		Assert.Equal (car.rotation, O ("marker").transform.rotation);
		Assert.Equal (new Vector3 (1, 10, 3), O ("map point").transform.position);
		Assert.Equal (car.position, O ("rig").transform.position);
		Assert.Equal (8f, O ("coin").transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void WalkingLevelUnlocksControlsThenParkingSucceeds () {
		BuildWalk (4);
		Run (0.3f);
		Assert.True (Shows ("game controls"));
		Assert.True (O ("boy").GetComponent<Rotation> ().enabled);
		Enter (O ("parking"), O ("hello"));
		Assert.False (Shows ("parking"));
		Assert.False (Shows ("boy"));
		Assert.True (Shows ("replacement boy"));
		Assert.False (Shows ("success dialog"));
		Run (1f);
		Assert.True (Shows ("success dialog"));
	}

	[Fact]
	public void OddLevelsAndOtherCollidersChangeNothing () {
		// Index 5 leaves the controls locked, whereas index 4 unlocks them.
		BuildWalk (5);
		Run (0.3f);
		Assert.False (Shows ("game controls"));
		Assert.False (O ("boy").GetComponent<Rotation> ().enabled);
		// The ball is untagged, so entering the parking changes nothing.
		var other = new GameObject ("ball");
		other.AddComponent<BoxCollider> ();
		Enter (O ("parking"), other);
		Assert.True (Shows ("parking"));
		Assert.True (Shows ("boy"));
		Assert.False (Shows ("replacement boy"));
	}

	[Fact]
	public void RobotSequenceRunsWithTheCameraOnTheRobot () {
		var output = Console.Out;
		var log = new StringWriter ();
		// SendMessage logs "has no receiver" through Console. Output is restored before asserting.
		Console.SetOut (log);
		BuildRobot (1);
		Run (0.1f);
		Console.SetOut (output);
		Assert.DoesNotContain ("has no receiver", log.ToString ());
		Assert.False (Shows ("joystick"));
		Assert.Equal (O ("robot").transform.position, O ("rig").transform.position);
		Assert.False (Shows ("robot"));
		Run (1f);
		Assert.True (Shows ("robot"));
		Run (7f);
		Assert.False (Shows ("robot"));
		Assert.True (Shows ("success dialog"));
		// The sequence ends by setting the time scale to 0.
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void InstantLevelSucceedsAtOnce () {
		BuildInstant (1);
		Run (0.1f);
		Assert.True (Shows ("success dialog"));
	}
}
