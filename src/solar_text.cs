using UnityEngine;

public class solar_text : MonoBehaviour {
	public GameObject camm;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Aiming past the label along the camera-to-label direction turns its forward away from the
		// camera, so its text reads the right way.
		transform.LookAt (transform.position + (transform.position - camm.transform.position));
	}
}
