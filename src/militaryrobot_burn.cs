/*
 * Destroys its own game object three seconds after Start, by waiting in a coroutine.
 */
using UnityEngine;
using System.Collections;

public class militaryrobot_burn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("shin");
	}
	

	IEnumerator shin()
	{
		yield return new WaitForSeconds (3);
		Destroy (gameObject);
	}
}
