// The host's part: builds each level's scene, runs its frames and reports its collisions.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	// The objects of the loaded level, by name.
	public static readonly Dictionary<string, GameObject> Objects = new ();

	/// <summary>
	/// Reads the level name from args[0] (default "hunt") and its index from args[1]; int.Parse
	/// throws on a non-numeric index. With no index, "walk" uses 4 and every other level uses 1, so
	/// running "walk" alone gives BuildWalk(4).
	/// </summary>
	public static void Main (string[] args) {
		string level = args.Length > 0 ? args[0] : "hunt";
		int index = args.Length > 1 ? int.Parse (args[1]) : level == "walk" ? 4 : 1;
		if (level == "hunt") {
			BuildHunt (index);
			Step ("start", 0.1f);
			for (int i = 1; i <= 3; i++) {
				// Each round moves the car to z = 3, 6 and 9, then 1.5 s pass, so every strike
				// comes more than a second after the last one.
				Objects["car"].transform.position = new Vector3 (0, 0, 3 * i);
				Strike (Objects["e1"], Objects["car"]);
				Strike (Objects["e2"], Objects["car"]);
				Step ("the car strikes e1 and e2", 1.5f);
				if (i == 1) {
					// The back wall hit happens in the first round only. The tests show that it
					// hides no piece.
					Strike (Objects["e1"], Objects["back wall"]);
					Step ("e1 strikes the back wall", 0.1f);
				}
			}
			Step ("4 s pass", 4f);
		} else if (level == "walk") {
			BuildWalk (index);
			Step ("start", 0.5f);
			Enter (Objects["parking"], Objects["hello"]);
			Step ("hello enters the parking", 0.1f);
			Step ("1 s passes", 1f);
		} else if (level == "robot") {
			BuildRobot (index);
			// The robot level runs 0.1 s to start it, then ten 1 s steps, 10.1 s in all.
			for (int i = 0; i <= 10; i++)
				Step (i == 0 ? "start" : i + " s", i == 0 ? 0.1f : 1f);
		} else if (level == "instant") {
			BuildInstant (index);
			Step ("start", 0.1f);
		} else
			Console.WriteLine ("LEVEL: hunt, walk, robot or instant");
	}

	public static void BuildHunt (int index) {
		// Load has to come first, because it empties the scene and Objects. Anything made before
		// it would be lost.
		var car = Load (index, "car");
		// Strike passes the car's collider. Without a BoxCollider, GetComponent gives null and the
		// collision carries no collider.
		car.AddComponent<BoxCollider> ();
		BuildRig (car);
		var follower = car.AddComponent<MapPointFollower> ();
		follower.usercar = car;
		follower.point = Make ("marker");
		var mapPoint = car.AddComponent<new_map_point> ();
		mapPoint.usercar = car;
		mapPoint.point = Make ("map point");
		mapPoint.point.transform.position = new Vector3 (0, 10, 0);
		Make ("coin").AddComponent<Rotation> ();
		// Chunks starts inactive and both counters share it, along with the cash TextMesh.
		var chunks = Make ("chunks", active: false);
		var cash = Make ("cash").AddComponent<TextMesh> ();
		// The tags "e1", "e2" and "backwall" are set here alongside the names.
		Make ("e1", "e1").AddComponent<BoxCollider> ();
		var two = Objects["e1"].AddComponent<CollisionCounterTwo> ();
		two.PieceOne = Make ("e1 piece 1");
		two.PieceTwo = Make ("e1 piece 2");
		two.PieceThree = Make ("e1 piece 3");
		two.PieceFour = Make ("e1 piece 4");
		two.chunks = chunks;
		two.tmCash = cash;
		Make ("e2", "e2").AddComponent<BoxCollider> ();
		var three = Objects["e2"].AddComponent<CollisionCounterThree> ();
		three.PieceOne = Make ("e2 piece 1");
		three.PieceTwo = Make ("e2 piece 2");
		three.PieceThree = Make ("e2 piece 3");
		three.chunks = chunks;
		three.tmCash = cash;
		Make ("back wall", "backwall").AddComponent<BoxCollider> ();
	}

	public static void BuildWalk (int index) {
		var boy = Load (index, "boy", "Player");
		// Rotation starts disabled. The walk tests show that level index 4 enables it and 5 leaves
		// it off.
		boy.AddComponent<Rotation> ().enabled = false;
		boy.AddComponent<pizaboywalk> ().gamecontrols = Make ("game controls", active: false);
		var parking = Make ("parking");
		parking.AddComponent<BoxCollider> ();
		var rest = parking.AddComponent<rest_boy> ();
		rest.OriginalBoy = boy;
		rest.ReplacementBoy = Make ("replacement boy", active: false);
		rest.parking = parking;
		BuildCamera ();
		Make ("hello", "hello").AddComponent<BoxCollider> ();
	}

	public static void BuildRobot (int index) {
		var robot = Load (index, "robot");
		// The robot starts hidden at (20, 0, 5). The tests show the rig's tar3 puts the rig at
		// that position.
		robot.SetActive (false);
		robot.transform.position = new Vector3 (20, 0, 5);
		BuildRig (Make ("car")).tar3 = robot;
		var sequence = Make ("sequence").AddComponent<JoystickRobotSequence> ();
		sequence.joy_stick = Make ("joystick");
		sequence.robot_disable = robot;
	}

	public static void BuildInstant (int index) {
		Load (index, "level").AddComponent<temporary> ();
		BuildCamera ();
	}

	// The camera rig follows the car; the MainCamera sits under it.
	static position_set BuildRig (GameObject car) {
		var rig = Make ("rig");
		BuildCamera ().transform.parent = rig.transform;
		var follow = rig.AddComponent<position_set> ();
		follow.object1 = rig;
		follow.object2 = car;
		return follow;
	}

	static GameObject BuildCamera () {
		// The camera carries the MainCamera tag, the dialog script with an inactive success
		// dialog, and HuntProgress, whose Start resets the target count on the first frame.
		var camera = Make ("camera", "MainCamera");
		camera.AddComponent<GameDialogs> ().SuccessDialog = Make ("success dialog", active: false);
		camera.AddComponent<HuntProgress> ();
		return camera;
	}

	static GameObject Load (int index, string name, string tag = "Untagged") {
		// LoadLevel empties the scene and the waiting coroutines. Clearing Objects as well keeps
		// names from an earlier level out of Step's report.
		Application.LoadLevel (index);
		Objects.Clear ();
		return Make (name, tag);
	}

	static GameObject Make (string name, string tag = "Untagged", bool active = true) {
		// A repeated name replaces the Objects entry, but the older object stays in the scene.
		return Objects[name] = new GameObject (name) { tag = tag, activeSelf = active };
	}

	// What physics reports: a collision, or a collider entering a trigger.
	public static void Strike (GameObject struck, GameObject by) {
		struck.SendMessage ("OnCollisionEnter", new Collision { collider = by.GetComponent<Collider> () });
	}

	public static void Enter (GameObject trigger, GameObject other) {
		trigger.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
	}

	/// <summary>
	/// Runs frames of 0.1 s, rounding the count: 1.5 s gives 15 frames, and under 0.05 s gives
	/// none.
	/// </summary>
	public static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds / 0.1f); i++)
			Engine.Frame (0.1f);
	}

	// Runs the frames, then tells what a player sees.
	static void Step (string step, float seconds) {
		Run (seconds);
		// Find skips inactive and destroyed objects, so only visible ones are listed.
		// "chunks(Clone)" is added because Instantiate's copies never enter Objects.
		var shown = Objects.Keys.Append ("chunks(Clone)").Where (name => GameObject.Find (name) != null);
		var places = new[] { "car", "marker", "map point", "rig", "robot", "coin", "boy" }.Where (Objects.ContainsKey)
			.Select (name => $"{name} {Objects[name].transform.position} {Objects[name].transform.rotation.eulerAngles.y}°");
		// Outside the hunt level there is no cash object, so cash is null and prints as empty
		// quotes.
		string cash = Objects.GetValueOrDefault ("cash")?.GetComponent<TextMesh> ().text;
		Console.WriteLine ($"{step}: shows {string.Join (", ", shown)}; {string.Join ("; ", places)}; cash \"{cash}\"; time scale {Time.timeScale}");
	}
}
