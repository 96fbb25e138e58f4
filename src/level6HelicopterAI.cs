/*
 * Flies a helicopter through FlyingPoints in order. The name of the current point decides the
 * move: "up" climbs, "leftforward" turns toward the point while creeping forward, and "forward"
 * flies straight ahead. The Animator's AnimValue is set to match the move.
 */
using UnityEngine;

public class level6HelicopterAI : MonoBehaviour
{
	public GameObject[] FlyingPoints;
	public Animator  myAnimator;
	public int  pointIndex;
	// Use this for initialization
	void Start ()
	{
		myAnimator.enabled = true;
		myAnimator.SetInteger("AnimValue",0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Any other name leaves the helicopter still and its animation value unchanged.
		if(FlyingPoints[pointIndex].name == "up")
		{
			TranslateUpward();
		}
		else if(FlyingPoints[pointIndex].name == "leftforward")
		{
			TurnLeftToward();
			myAnimator.SetInteger("AnimValue",2);
		}
		else if(FlyingPoints[pointIndex].name == "forward")
		{
			myAnimator.SetInteger("AnimValue",1);
			TranslateForward();
		}


		// The index advances only once the helicopter is within 0.5 units of the current point, and
		// stays on the last point.
		if(pointIndex < FlyingPoints.Length - 1 && Vector3.Distance(transform.position,FlyingPoints[pointIndex].transform.position) < 0.5f)
		pointIndex++;
	}

	void TranslateUpward()
	{
		// Translate works in local space by default, so the helicopter climbs along its own up
		// axis at 1.5 units per second.
		transform.Translate(0,Time.deltaTime * 1.5f,0);
	}

	void TranslateForward()
	{
		transform.Translate(0,0,Time.deltaTime * 10);
	}

	void TurnLeftToward()
	{
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(FlyingPoints[pointIndex].transform.localPosition - transform.position),Time.deltaTime * 1f);
		// Keeping only the yaw makes the turn stay level, with no pitch or roll toward the point.
		transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0);
		transform.Translate(0,0,Time.deltaTime * 3f);
	}

	void TurnRightToward()
	{
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(FlyingPoints[pointIndex].transform.localPosition - transform.position),Time.deltaTime * 0.5f);
		transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0);
	}
}
