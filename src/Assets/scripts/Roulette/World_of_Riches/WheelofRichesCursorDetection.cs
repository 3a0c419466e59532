/*
 * Plays the AudioSource on whatever object stops touching this one, for both 3D and 2D collisions.
 */
using UnityEngine;

public class WheelofRichesCursorDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionExit(Collision col)
	{
		col.gameObject.GetComponent<AudioSource>().Play();

	}

	void OnCollisionExit2D(Collision2D col)
	{
		col.gameObject.GetComponent<AudioSource>().Play();
		 
	}
}
