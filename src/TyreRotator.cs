using UnityEngine;

public class TyreRotator : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 50 degrees about local X every frame, so the spin speed follows the frame rate.
		transform.Rotate(50,0,0);
	}
}
