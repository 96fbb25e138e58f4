/*
 * Slides this object toward Rtarget or Ltarget at 0.5 units per second while MoveRight or MoveLeft
 * is set. It stops when StopMoving clears both flags.
 */
using UnityEngine;

public class movment : MonoBehaviour {

	bool moveRight;
	bool moveLeft;
	bool moveToCenter;
	public GameObject Ltarget;
	public GameObject Rtarget;
	public GameObject Ctarget;
	Rect rightRect;
	Rect leftRect;
	public Texture rightTex;
	public Texture leftTex;
	public GUISkin mySkin;
	public GameObject leftGlow;
	public GameObject RightGlow;
	public GameObject leftArrow;
	public GameObject RightArrow;
	public GameObject fpsmain;
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{
		// Right wins if both flags are set, since MoveLeft and MoveRight don't clear each other.
		// MoveTowards stops at the target without overshooting.
		if(moveRight)
		{
			transform.position = Vector3.MoveTowards(transform.position, Rtarget.transform.position, 0.5f * Time.deltaTime);
		}
		else if(moveLeft)
		{
			transform.position = Vector3.MoveTowards(transform.position, Ltarget.transform.position, 0.5f * Time.deltaTime);
		}
	}

	public void MoveLeft()
	{
		moveLeft = true;
	}
	
	public void MoveRight()
	{
		moveRight = true;
	}
	
	public void StopMoving()
	{
		moveRight = false;	
		moveLeft = false;
	}

	void OnGUI()
	{
	}
}
