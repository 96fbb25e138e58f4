using UnityEngine;

public class testing1 : MonoBehaviour
{
	
	// Use this for initialization
	public Transform deadBody;
	void Start ()
	{

		// Includes deadBody itself and active children at every depth.
		Transform[] transforms = deadBody.GetComponentsInChildren<Transform>(); 
		foreach (var t in transforms) 
		{ 
			if (t.gameObject.name == "commanche_propeller") 
			{
				print("name"+t.gameObject.name);
			}
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
