// Does the engine's part for src/: builds a scene, feeds typed input and runs the frames (see README).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

public static class Program {
	/// <summary>
	/// The behaviour that "reset" and "play" are sent to. Build sets it for each scene, and an
	/// unknown scene name leaves the previous one in place.
	/// </summary>
	static MonoBehaviour main;

	/// <summary>
	/// Registers the new object in the scene, then adds the extra types in order before T, so the
	/// returned component is the last one on the object.
	/// </summary>
	static T Obj<T> (string name, params Type[] more) where T : Component {
		var o = new GameObject (name);
		Scene.objects.Add (o);
		foreach (var type in more)
			o.AddComponent (type);
		return (T) o.AddComponent (typeof (T));
	}

	public static bool Build (string scene) {
		// Clearing lets Build run again, as each test does; counted time in Scene and the input
		// axes are not reset.
		Scene.objects.Clear ();
		switch (scene) {
		case "hovership":
			var ship = Obj<hovership> ("ship", typeof (Rigidbody));
			ship.thruster = Obj<ParticleSystem> ("thruster", typeof (AudioSource));
			ship.E1 = Obj<ParticleSystem> ("E1");
			ship.E2 = Obj<ParticleSystem> ("E2");
			ship.S1 = Obj<ParticleSystem> ("S1", typeof (AudioSource));
			ship.S2 = Obj<ParticleSystem> ("S2");
			main = ship;
			return true;
		case "lotus":
			var car = Obj<lotus> ("car", typeof (Animator), typeof (Rigidbody));
			car.idle = Obj<AudioSource> ("idle");
			car.rev = Obj<AudioSource> ("rev");
			main = car;
			return true;
		case "militaryrobot":
			var robot = Obj<militaryrobot> ("robot", typeof (Animator), typeof (AudioSource), typeof (Rigidbody));
			robot.player = robot.gameObject;
			robot.laser = Obj<ParticleSystem> ("laser", typeof (AudioSource));
			robot.laser_sound = robot.laser.GetComponent<AudioSource> ();
			// A bare Component only serves to create and register an object; the robot keeps its
			// GameObject.
			robot.laser_light = Obj<Component> ("laser light").gameObject;
			// The prefab stays outside the scene.
			robot.scorch = new GameObject ("scorch");
			robot.scorch.AddComponent (typeof (militaryrobot_burn));
			main = robot;
			return true;
		case "solarsystem":
			main = Obj<solarsystem> ("system", typeof (Animator));
			var label = Obj<solar_text> ("label");
			label.transform.position = new Vector3 (5, 0, 0);
			label.camm = Obj<Component> ("camera").gameObject;
			label.camm.transform.position = new Vector3 (0, 10, -20);
			return true;
		}
		return false;
	}

	// One input line: "H V [shoot] [frames]", "reset" or "play".
	public static void Input (string line) {
		// Words are split on spaces with empty entries dropped. "reset" and "play" must match the
		// whole line, and any other line needs two numbers first, or Parse or the indexing throws.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (line is "reset" or "play")
			main.SendMessage (line == "reset" ? "reseter" : "animationcontrol");
		else {
			CrossPlatformInputManager.SetAxis ("Horizontal", float.Parse (words[0]));
			CrossPlatformInputManager.SetAxis ("Vertical", float.Parse (words[1]));
			CrossPlatformInputManager.SetAxis ("Shoot", words.Contains ("shoot") ? 1 : 0);
			// The last word is a frame count only when there are more than two words and it parses
			// as an int: "1 0 50" runs 50 frames, while "0 0 shoot" and "0 0" run one.
			for (var n = words.Length > 2 && int.TryParse (words[^1], out var frames) ? frames : 1; n > 0; n--)
				Scene.Frame ();
		}
	}

	static int Main (string[] args) {
		// With no argument or a scene Build does not know, the program prints the scene list and
		// exits with 1.
		if (args.Length == 0 || !Build (args[0])) {
			Console.WriteLine ("scenes: hovership, lotus, militaryrobot, solarsystem");
			return 1;
		}
		for (string line; (line = Console.ReadLine ()) != null;) {
			Input (line);
			// After each input line, one line per object in scene order gives its position, facing
			// and each component's state.
			foreach (var o in Scene.objects)
				Console.WriteLine ($"{o.name} at {o.transform.position} facing {o.transform.forward}" + (o.activeSelf ? "" : ", inactive") + string.Concat (o.components.Select (c => c switch {
					Rigidbody r => $", velocity {r.velocity}",
					ParticleSystem p => (p.isPlaying ? ", emits" : ", stopped") + $" ({p.particleCount} particles)",
					AudioSource a => a.isPlaying ? ", sounds" : ", silent",
					Animator a => (a.frozen ? ", frozen" : ", animates") + string.Concat (a.bools.Select (b => $", {b.Key} {b.Value}")),
					_ => ""
				})));
			Console.WriteLine ();
		}
		return 0;
	}
}
