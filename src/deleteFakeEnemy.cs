using UnityEngine;

public class deleteFakeEnemy : MonoBehaviour {

	public GameObject myFake;

	/// <summary>
	/// Queues myFake for destruction as soon as this object wakes.
	/// </summary>
	void Awake()
	{
		Destroy(myFake);
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
