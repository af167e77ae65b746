/*
 * Each physics step turns the ship toward the movement input and pushes it forward. The thruster
 * particles and sound run while there is input, and the E1 and E2 effects run while there is none.
 * Shoot runs S1, S2 and S1's sound while held, and reseter returns the ship to the world origin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class hovership : MonoBehaviour {

	public GameObject player;
	public ParticleSystem thruster;
	public ParticleSystem E1;
	public ParticleSystem E2;
	public ParticleSystem S1;
	public ParticleSystem S2;
	public Text text;
	Vector3 movedir;
	void Start () {
		
	}
	void FixedUpdate () {

		// The input is a direction; LookAt takes a world point, so the ship aims at the point that
		// lies in that direction from where it stands.
		movedir = new Vector3 (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal"), 0, UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical"));

		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
			if (thruster.isStopped) {
				thruster.Play ();
			}
			if (!thruster.GetComponent<AudioSource>().isPlaying) {
				thruster.GetComponent<AudioSource> ().Play ();
			}
			transform.LookAt (transform.position + movedir, transform.up);
			// Thrust is a fixed acceleration of 1 along the ship's own forward, so a half-pushed
			// stick turns the ship but pushes as hard as full input.
			gameObject.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.forward, ForceMode.Acceleration);
			E1.Stop ();
			E2.Stop ();
		} else {
			thruster.Stop ();
			// Clear removes particles already emitted, so the exhaust vanishes at once instead of
			// fading out.
			thruster.Clear ();
			if (thruster.GetComponent<AudioSource>().isPlaying) {
				thruster.GetComponent<AudioSource> ().Stop ();
			}
			E1.Play ();
			E2.Play ();
		}

		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Shoot")) {
			// S1 alone gates both effects and the sound, so they start once per press rather than
			// restarting every step.
			if(S1.isStopped)
			{
				S1.Play ();
				S2.Play ();
				S1.GetComponent<AudioSource> ().Play ();
			}

		} else {
			if (S1.isPlaying) {
				S1.Stop ();
				S2.Stop ();
				S1.GetComponent<AudioSource> ().Stop ();
			}
		}
	}

	public void reseter()
	{
		gameObject.transform.position = new Vector3 (0, 0, 0);
	}
}
