using UnityEngine;

public class size : MonoBehaviour {
	float xValue;
	float zValue;
	float width;
	// Use this for initialization
	void Start () {
		xValue = transform.localScale.x;
		zValue = transform.localScale.z;
	}
	
	// Update is called once per frame
	void Update () {
		// Grows X and Z by 0.1 per second until either reaches 2, and forces Y scale to 0.
		// Starting from 1 takes 10 seconds.
		if(xValue < 2 && zValue < 2)
		{
			xValue += (Time.deltaTime/10);
			zValue += (Time.deltaTime/10);
			transform.localScale = new Vector3(xValue, 0,zValue);
		}
	}
}
