/*
 * Runs the scenes through Program.Build and Program.Input and checks the state the stub engine is
 * left in. Each test rebuilds its scene first, because Scene.objects is static and shared. Helpers
 * look objects up by name, take the first match, and read one component of a given type. Vector
 * checks compare two-decimal strings, so values that round alike count as equal.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the scenes share one engine.
public class SceneTests {
	static GameObject Find (string name) => Scene.objects.First (o => o.name == name);
	static T Get<T> (string name) => Find (name).GetComponent<T> ();
	static void Near (Vector3 want, Vector3 got) => Assert.Equal (want.ToString (), got.ToString ());
	static bool Emits (string name) => Get<ParticleSystem> (name).isPlaying;
	static bool Sounds (string name) => Get<AudioSource> (name).isPlaying;

	[Fact]
	public void ShipFacesAndSpeedsUpAlongTheStick () {
		Program.Build ("hovership");
		Find ("ship").transform.position = new Vector3 (0, 0, 5);
		// Fifty frames of 0.02 s are one second of counted time.
		Program.Input ("1 0 50");
		Near (new Vector3 (1, 0, 0), Find ("ship").transform.forward);
		Near (new Vector3 (1, 0, 0), Get<Rigidbody> ("ship").velocity);
		Assert.True (Emits ("thruster") && Sounds ("thruster") && !Emits ("E1") && !Emits ("E2"));
		Program.Input ("0 0");
		Assert.True (!Emits ("thruster") && !Sounds ("thruster") && Emits ("E1") && Emits ("E2"));
		// Releasing the stick is expected to clear the thruster's particles, not only stop them.
		Assert.Equal (0, Get<ParticleSystem> ("thruster").particleCount);
	}

	[Fact]
	public void ShipGunsFireWhileShootIsHeld () {
		Program.Build ("hovership");
		Program.Input ("0 0 shoot");
		Assert.True (Emits ("S1") && Emits ("S2") && Sounds ("S1"));
		Program.Input ("0 0");
		Assert.True (!Emits ("S1") && !Emits ("S2") && !Sounds ("S1"));
	}

	[Theory]
	[InlineData ("hovership", "ship")]
	[InlineData ("lotus", "car")]
	[InlineData ("militaryrobot", "robot")]
	public void ResetPutsThePlayerBackAtTheOrigin (string scene, string player) {
		Program.Build (scene);
		// Twenty frames of diagonal input move the player away from the origin before the reset.
		Program.Input ("1 1 20");
		Program.Input ("reset");
		Near (new Vector3 (0, 0, 0), Find (player).transform.position);
	}

	[Fact]
	public void CarTurnsItsBackToTheStickAndMovesThatWay () {
		Program.Build ("lotus");
		Find ("car").transform.position = new Vector3 (0, 0, 5);
		Program.Input ("1 0 10");
		Near (new Vector3 (-1, 0, 0), Find ("car").transform.forward);
		// After 10 frames the car's velocity is 20 along +x, opposite its forward axis.
		Near (new Vector3 (20, 0, 0), Get<Rigidbody> ("car").velocity);
		Assert.True (Get<Animator> ("car").bools["run"] && Sounds ("rev") && !Sounds ("idle"));
		Program.Input ("0 0");
		Assert.True (!Get<Animator> ("car").bools["run"] && !Sounds ("rev") && Sounds ("idle"));
	}

	[Fact]
	public void RobotWalksAlongTheStickAndFreezesAtRest () {
		Program.Build ("militaryrobot");
		Find ("robot").transform.position = new Vector3 (0, 0, 5);
		Program.Input ("1 0 50");
		Near (new Vector3 (1, 0, 0), Find ("robot").transform.forward);
		Near (new Vector3 (1, 0, 0), Get<Rigidbody> ("robot").velocity);
		Assert.True (!Get<Animator> ("robot").frozen && Sounds ("robot"));
		Program.Input ("0 0");
		Assert.True (Get<Animator> ("robot").frozen && !Sounds ("robot"));
	}

	[Fact]
	public void LaserScorchesAheadEveryTenthOfASecondWhileShootIsHeld () {
		Program.Build ("militaryrobot");
		// Ten frames cover 0.2 s. Three scorches means one on the first frame and one for each
		// tenth of a second after it.
		Program.Input ("0 0 shoot 10");
		Assert.Equal (3, Scene.objects.Count (o => o.name == "scorch"));
		// Find gives the earliest scorch, made while the robot stood at the origin facing +z.
		Near (new Vector3 (0, 0, 0.2f), Find ("scorch").transform.position);
		Assert.True (Emits ("laser") && Sounds ("laser") && Find ("laser light").activeSelf);
		Program.Input ("0 0 10");
		// Ten frames without shoot add no scorch and remove none yet.
		Assert.Equal (3, Scene.objects.Count (o => o.name == "scorch"));
		Assert.True (!Emits ("laser") && !Sounds ("laser") && !Find ("laser light").activeSelf);
		Assert.Equal (0, Get<ParticleSystem> ("laser").particleCount);
	}

	[Fact]
	public void ScorchLeavesTheSceneThreeSecondsAfterItAppeared () {
		Program.Build ("militaryrobot");
		Program.Input ("0 0 shoot");
		// 1 + 148 frames are 2.98 s, so the first scorch is still there; 3 more frames make 3.04
		// s, past three seconds.
		Program.Input ("0 0 148");
		Assert.NotNull (Find ("scorch"));
		Program.Input ("0 0 3");
		Assert.DoesNotContain (Scene.objects, o => o.name == "scorch");
	}

	[Fact]
	public void LabelTurnsItsForwardAwayFromTheCamera () {
		Program.Build ("solarsystem");
		Program.Input ("0 0");
		var label = Find ("label").transform;
		// A camera at (0, 10, -20) and a label at (5, 0, 0) give (5, -10, 20) / 22.91, about
		// (0.22, -0.44, 0.87).
		Near ((label.position - Find ("camera").transform.position).normalized, label.forward);
	}

	[Fact]
	public void PlayFreezesTheSystemThenLetsItPlay () {
		Program.Build ("solarsystem");
		Program.Input ("0 0");
		Program.Input ("play");
		Assert.True (Get<Animator> ("system").frozen);
		Program.Input ("play");
		Assert.False (Get<Animator> ("system").frozen);
	}
}
