/*
 * Movement input steers and accelerates the separate player object while this object's sound plays
 * and its Animator leaves playback mode. Without input, the Animator re-enters playback mode and
 * the sound stops. Holding Shoot turns on the laser particles, light and sound and starts the
 * burner coroutine, which the burnt flag limits to one run per press. Releasing Shoot stops them
 * all, ends the coroutine and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class militaryrobot : MonoBehaviour
{

	private Animator anim;
	public GameObject player;
	public GameObject plane;
	public GameObject laser_light;
	public GameObject marker;
	public GameObject scorch;
	private Vector3 lookdir;
	public ParticleSystem laser;
	private bool burnt;
	public AudioSource laser_sound;
	void Start ()
	{
		anim = gameObject.GetComponent<Animator> ();
		burnt = false;
	}

	void FixedUpdate ()
	{
		lookdir = new Vector3 (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal"), 0, UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical"));
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
			anim.StopPlayback ();
			if(!gameObject.GetComponent<AudioSource>().isPlaying)
			{
				gameObject.GetComponent<AudioSource>().Play();
			}
			player.transform.LookAt (player.transform.position + lookdir);
			player.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.forward, ForceMode.Acceleration);
		} else {
			anim.StartPlayback ();
			if(gameObject.GetComponent<AudioSource>().isPlaying)
			{
				gameObject.GetComponent<AudioSource>().Stop();
			}
		}
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton ("Shoot")) {
			if(laser.isStopped)
			{
				laser.Play ();
			}
			laser_light.SetActive(true);
			if(!laser_sound.isPlaying)
			{
				laser_sound.Play();
			}
			if(!burnt)
			{
				StartCoroutine ("burner");
				burnt = true;
			}
		
		} else {
			if (laser.isPlaying) {
				laser.Stop ();
				laser.Clear ();
			}
			if (laser_sound.isPlaying) {
				laser_sound.Stop();
			}
			laser_light.SetActive (false);
			// StopAllCoroutines is what ends burner's endless loop, and resetting burnt afterwards
			// lets the next press start a fresh one.
			StopAllCoroutines ();
			burnt = false;

		}
	}

	public void reseter()
	{
		gameObject.transform.position = new Vector3 (0, 0, 0);
	}
	IEnumerator burner()
	{
		while(true)
		{
			// A scorch copy is left 0.2 units ahead of the player every 0.1 seconds, about ten per
			// second of holding Shoot, and keeps the prefab's own rotation.
			Instantiate(scorch, player.transform.position+player.transform.forward*0.2f,scorch.transform.rotation);
			yield return new WaitForSeconds (0.1f);
		}
	}
}
