using UnityEngine;

public class deleteme : MonoBehaviour {
	private int counter;
	private int plusThisScore;
	public int  score;
	// Use this for initialization
	void Start ()
	{
		plusThisScore = 10;
	}

	// Update is called once per frame
	void Update () {
		// Adds one per frame for the first ten frames, so score ends 10 above its start value.
		if(counter < plusThisScore)
		{
			score ++;
			counter++;
		}
	}

	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width * 0.45f,Screen.height * 0.24f,Screen.width * 0.3f, Screen.height * 0.3f), "" +score);
	}
}
