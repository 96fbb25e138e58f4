/*
 * Types three messages into a UI Text one letter every letterPause seconds. Start begins with
 * message1. Each time the typed text equals message1 or message2, message moves on to the next
 * text and CallAgain is scheduled after stopTimerTyperMsgEnd seconds. CallAgain clears the text,
 * turns on the next voice prompt and restarts the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TyperEffectLevel3 : MonoBehaviour
{
    public float letterPause = 0.2f;
    public AudioClip sound;
    public float giveControlTimer = 1f;
    public float stopTimerTyperMsgEnd = 1f;
    public string textAdded;
    public Text AllText;
    public GameObject canvas;
    public string message;
    public string message1;
    public string message2;
    public string message3;
    public GameObject TypingSoundGO;
    public GameObject MusicBGBinocularAnim;
    public GameObject BGEnvSoundGO;
    public GameObject[] voicePrompts;
    /// <summary>
    /// Starts at 1 because starttypingSound plays voicePrompts[0] for message1; CallAgain uses
    /// vpNum and then increments it, so message2 gets prompt 1 and message3 gets prompt 2.
    /// </summary>
    int vpNum = 1;

    // Use this for initialization
    void Start ()
    {
        message = message1;
        StartCoroutine("TypeText"); 
        Invoke ("starttypingSound", 0.4f);
       	Time.timeScale = 1f;

		if(PlayerPrefs.GetString("AdsFree") == "False")
		{
			
		}
	}
	
	IEnumerator TypeText ()
	{  
		// ToCharArray copies the text when the loop begins, so a new value assigned to message
		// below is only typed by the next coroutine run.
		foreach (char letter in message.ToCharArray()) 
		{
			textAdded += letter;
			AllText.text = textAdded;
			if(textAdded == message1)
			{
				message = message2;
				Invoke("CallAgain",stopTimerTyperMsgEnd);
			}
			if(textAdded == message2)
			{
				message = message3;
				Invoke("CallAgain",stopTimerTyperMsgEnd);
			}
			if(textAdded == message3)
			{
				// Emptying message ends the sequence, because no CallAgain is scheduled after
				// message3.
				message = string.Empty;
            }
            yield return new WaitForSeconds (letterPause);
		}
	}

    void CallAgain()
    {
		textAdded = string.Empty;

		if(PlayerPrefs.GetString ("SoundOn") =="True") 
		{
			voicePrompts[vpNum].SetActive(true);
		}
		vpNum ++;
		if(PlayerPrefs.GetString ("MusicOn") =="True") 
		{
			MusicBGBinocularAnim.SetActive(true);
		}
		StartCoroutine ("TypeText");
	}

	void starttypingSound ()
	{
		if(PlayerPrefs.GetString ("SoundOn") =="True") 
		{
			voicePrompts[0].SetActive(true);
		}
		if(PlayerPrefs.GetString ("MusicOn") =="True") 
		{
			MusicBGBinocularAnim.SetActive(true);
		}
	}

	void offit()
	{
		canvas.SetActive (false);
	}
}
