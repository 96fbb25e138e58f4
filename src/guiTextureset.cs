using UnityEngine;

public class guiTextureset : MonoBehaviour
{

	// Use this for initialization
	void Awake ()
	{
		// Scales the inset by screen height / 470 and centres it. On a 940-pixel-high screen,
		// 100x50 becomes 200x100 at (-100,-50).
		Rect r = GetComponent<GUITexture>().pixelInset;
		r.width *=  Screen.height / 470f;
		r.height *=  Screen.height / 470f;
		r.x = -r.width / 2f;
		r.y = -r.height / 2f;
		GetComponent<GUITexture>().pixelInset=r;
	}

	void Start ()
	{
    }
	
	// Update is called once per frame
	void Update ()
	{
	}
}
