using UnityEngine;

public class hfhhf : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves along local forward at 10 units per second.
		transform.Translate(Vector3.forward * Time.deltaTime * 10);
	}
}
