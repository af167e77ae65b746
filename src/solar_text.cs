using UnityEngine;

public class solar_text : MonoBehaviour {
	public GameObject camm;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The negated camera position turns the label's forward away from the camera, so its text
		// reads the right way.
		transform.LookAt (-camm.transform.position);
	}
}
