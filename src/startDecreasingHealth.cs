using UnityEngine;

public class startDecreasingHealth : MonoBehaviour
{
	public float timer= 2f;
	public GameObject decreaser;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once FPSInputController.firstFire is true, StartDec runs timer seconds later and this
		// object goes 2 s after that.
		if(FPSInputController.firstFire)
		{
			Invoke("StartDec",timer);
		}
	}

	void StartDec()
	{
		decreaser.SetActive(true);
		Destroy(gameObject,2f);
	}
}
