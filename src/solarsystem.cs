/*
 * Each animationcontrol call toggles the Animator's playback mode, and playing, false after Start,
 * tracks which mode was last set.
 */
using UnityEngine;
using UnityEngine.UI;

public class solarsystem : MonoBehaviour {

	private Animator anim;
	private bool playing;
	void Start () {
		anim = gameObject.GetComponent<Animator> ();
		anim.StopPlayback ();
		playing = false;
	}


	public void animationcontrol()
	{
		if (playing) {
			anim.StopPlayback ();
		} else {
			anim.StartPlayback ();
		}
		playing = !playing;
	}
}
