using UnityEngine;

public class WithoutFireGameOver : MonoBehaviour
{
	public GameObject mover;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Flags game over once mover is within 3 units, and again every frame after that.
		if(Vector3.Distance(mover.transform.position,transform.position) < 3)
		{
				GameController.isGameOver = true;
		}
	}
}
