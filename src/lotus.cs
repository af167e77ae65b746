/*
 * Each frame, directional input turns the model away from the input and pushes it backward, which
 * moves it toward the input. Input also sets the run animation and swaps the idle sound for rev,
 * and the idle sound returns once input stops.
 */
using UnityEngine;

public class lotus : MonoBehaviour {

	private Animator anim;
	public GameObject left;
	public GameObject right;
	public AudioSource idle;
	public AudioSource rev;
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		anim.SetBool ("run", false);
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 temp = new Vector3 (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal"), 0, UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical"));
		if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal") != 0 || UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical") != 0) {
			transform.LookAt (transform.position - temp, transform.up);
			if (idle.isPlaying) {
				idle.Stop ();
			}
			if (!rev.isPlaying) {
				rev.Play ();
			}
			anim.SetBool ("run", true);
			// The impulse is scaled by frame time over physics step, so the total push per second
			// stays 2/fixedDeltaTime at any frame rate: with a 0.02 step, 50 fps gives 2 per frame
			// and 100 fps gives 1, both 100 per second.
			gameObject.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.back * (2 * Time.deltaTime / Time.fixedDeltaTime), ForceMode.Impulse);
		} else {
			anim.SetBool ("run", false);
			if (rev.isPlaying) {
				rev.Stop ();
			}
			if(!idle.isPlaying)
			{
				idle.Play ();
			}
		}


	}
	public void reseter()
	{
		gameObject.transform.position = new Vector3 (0, 0, 0);
	}
}
