/*
 * Runs the main menu. Awake and Start write defaults for missing settings, then mirror the saved
 * sound and music choices onto their on and off button objects and the background music. The first
 * menu load in a session keeps the loading screen up for 5 seconds; later loads show the menu at
 * once. Escape toggles the exit dialog, or closes the info panel while it is open, and is ignored
 * until loadingDone runs. The button handlers play a click, switch panels, save toggles and load
 * scenes by name.
 */
using UnityEngine;

public class menu : MonoBehaviour
{
	public GameObject NormalCanvas;
	public GameObject loadingTex;
	public GameObject exitDialogueCanvas;
	public GameObject informationCanvas;
	private bool isQuit;

	private bool SoundOn;
	private bool MusicOn;
	public GameObject SoundOnGO;
	public GameObject SoundOffGO;
	public GameObject MusicOnGO;
	public GameObject MusicOffGO;
	public GameObject BGMusicGO;


	private bool isInfo;
	public AudioClip  buttonClick;
	private bool EscPressAllowed;
	private bool settingAreOn;
	public GameObject swipeGO;
	public Animator fader;

	public GameObject moreAppsGO;
	public GameObject shareGO;
	public GameObject InfoGO;
	public GameObject adsGO;

	/// <summary>
	/// Static, so it lasts across scene loads within one run. Start clears it on the first menu
	/// load, and later returns to the menu skip the 5-second delay.
	/// </summary>
	public static bool firstTimeGameStart = true;

	void Awake()
	{
		AudioListener.pause = false;
		if(!PlayerPrefs.HasKey("AdsFree"))
			PlayerPrefs.SetString("AdsFree","False");
		if(!PlayerPrefs.HasKey("TotalCash"))
			PlayerPrefs.SetInt("TotalCash",0);
	}
	// Use this for initialization
	void Start ()
	{

		// A key that was never saved reads back as empty, so on first launch both settings default
		// to on and are written back.
		if(PlayerPrefs.GetString("SoundOn") == string.Empty)
		{
			PlayerPrefs.SetString("SoundOn","True");
			SoundOn = true;
		}
		if(PlayerPrefs.GetString("MusicOn") == string.Empty)
		{
			PlayerPrefs.SetString("MusicOn","True");
			MusicOn = true;
		}
		// Only the exact strings True and False are recognised. Any other stored value leaves the
		// buttons as the scene set them and the flag at its default.
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			SoundOn = true;
			SoundOffGO.SetActive(false);
			SoundOnGO.SetActive(true);
		}
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			SoundOn = false;
			SoundOnGO.SetActive(false);
			SoundOffGO.SetActive(true);
		}
		if(PlayerPrefs.GetString("MusicOn") == "True")
		{
			MusicOn = true;
			MusicOffGO.SetActive(false);
			MusicOnGO.SetActive(true);
		}
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			MusicOn = false;
			MusicOnGO.SetActive(false);
			MusicOffGO.SetActive(true);
		}
		// Writes the defaults set above to disk right away.
		PlayerPrefs.Save();
		BGMusicGO.SetActive(MusicOn);
		if(!PlayerPrefs.HasKey("AdsFree"))
			PlayerPrefs.SetString("AdsFree","False");

		if(firstTimeGameStart)
		{
			firstTimeGameStart = false;
			Invoke ("loadingDone", 5);
		}
		else
		{
			loadingDone();
		}


	}

	void loadingDone()
	{
		loadingTex.SetActive(false);
		NormalCanvas.SetActive(true);
		EscPressAllowed = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// With the info panel closed, each Escape flips isQuit and swaps the main canvas with the
		// exit dialog; NoQuit also resets isQuit, so the next Escape opens the dialog again.
		if(Input.GetKeyUp(KeyCode.Escape) && !isInfo && EscPressAllowed)
		{
			isQuit = !isQuit;
			if(isQuit)
			{
				NormalCanvas.SetActive(false);
				exitDialogueCanvas.SetActive(true);
			}
			else
			{
				exitDialogueCanvas.SetActive(false);	
				NormalCanvas.SetActive(true);
			}
		}
		else if(Input.GetKeyUp(KeyCode.Escape) && isInfo && EscPressAllowed)
		{
			InfoBackPressed();
		}
	}

	void OnGUI()
	{
	}

	public void PlayClicked()
	{
		clickSound();
		SelectionLevel.imageCount = 1;
		Application.LoadLevel("MissionSelection");
	}
	public void ToggleMusic()
	{
		clickSound();
		print ("ToggleMusic");
		// The in-memory flag drives the toggle, and the saved string is rewritten to match after
		// each flip.
		MusicOn = !MusicOn;
		MusicOffGO.SetActive(!MusicOn);
		MusicOnGO.SetActive(MusicOn);
		BGMusicGO.SetActive(MusicOn);
		if(!MusicOn)
		{
			PlayerPrefs.SetString("MusicOn","False");
		}
		else if(MusicOn)
		{
			PlayerPrefs.SetString("MusicOn","True");
		}
		PlayerPrefs.Save();
	}
	public void ToggleSound()
	{
		clickSound();
		print ("ToggleSound");
		SoundOn = !SoundOn;
		SoundOnGO.SetActive(SoundOn);
		SoundOffGO.SetActive(!SoundOn);
		if(!SoundOn)
		{
			PlayerPrefs.SetString("SoundOn","False");
		}
		else if(SoundOn)
		{
			PlayerPrefs.SetString("SoundOn","True");
		}
		PlayerPrefs.Save();
	}

	public void ShareClicked()
	{
		clickSound();
	}

	public void MoreAppsClicked()
	{
		clickSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Studio");
	}

	public void InfoClicked()
	{
		clickSound();
		isInfo = true;
		NormalCanvas.SetActive(false);
		informationCanvas.SetActive(true);
	}

	public void InfoBackPressed()
	{
		clickSound();
		isInfo = false;
		informationCanvas.SetActive(false);
		NormalCanvas.SetActive(true);
	}

	public void StoreBtnClicked()
	{
		clickSound();
		// While the settings panel is open, the store button only closes it and does not leave the
		// scene.
		if(!settingAreOn)
		{
			clickSound();
			Application.LoadLevel("Store");
		}
		else 
		{
			SettingOff();
		}
	}

	public void RemoveAdClicked()
	{
		clickSound();
	}

	public void YesQuit()
	{
		clickSound();
		Application.Quit();
	}
	public void NoQuit()
	{
		clickSound();
		isQuit = false;
		exitDialogueCanvas.SetActive(false);	
		NormalCanvas.SetActive(true);
	}
	public void clickSound()
	{
		// Reads the saved string. ToggleSound calls this before it flips the setting, so switching
		// sound off still clicks and switching it on is silent.
		if(PlayerPrefs.GetString("SoundOn") == "True")
			GetComponent<AudioSource>().PlayOneShot(buttonClick,2f);
	}
	public void settingsClicked()
	{
		// Opening settings shows the option buttons, picking the on or off variant of each toggle
		// from the current flags; closing hides them all through SettingOff.
		settingAreOn = !settingAreOn;
		if(settingAreOn)
		{
			swipeGO.SetActive(true);
			SoundOnGO.SetActive(SoundOn);
			SoundOffGO.SetActive(!SoundOn);
			MusicOffGO.SetActive(!MusicOn);
			MusicOnGO.SetActive(MusicOn);
			moreAppsGO.SetActive(true);
			shareGO.SetActive(true);
			InfoGO.SetActive(true);
			adsGO.SetActive(true);
		}else
		{
			SettingOff();
		}
	}
	public void SettingOff()
	{
		settingAreOn = false;
		moreAppsGO.SetActive(false);
		shareGO.SetActive(false);
		InfoGO.SetActive(false);
		adsGO.SetActive(false);
		// Hides both variants of each toggle, so neither shows until settings open again.
		SoundOnGO.SetActive(false);
		SoundOffGO.SetActive(false);
		MusicOffGO.SetActive(false);
		MusicOnGO.SetActive(false);
		swipeGO.SetActive(false);
	}
}
