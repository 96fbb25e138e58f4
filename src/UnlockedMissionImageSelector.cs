/*
 * In Awake, for each of levels 1 to 4 whose saved "levelNClear" string is exactly lowercase
 * "true", hides that level's locked image and shows its unlocked one.
 */
using UnityEngine;

public class UnlockedMissionImageSelector : MonoBehaviour {

	/// <summary>
	/// Indexed by level number minus one, so both arrays need four entries once level 4 is cleared.
	/// </summary>
	public GameObject[] lockedImageGO;
	public GameObject[] unlockedImageGO;


	void Awake()
	{
		if(PlayerPrefs.GetString("level1Clear") =="true")
		{
					lockedImageGO[0].SetActive(false);
					unlockedImageGO[0].SetActive(true);
		}
		if(PlayerPrefs.GetString("level2Clear") =="true")
		{
					lockedImageGO[1].SetActive(false);
					unlockedImageGO[1].SetActive(true);
		}
		if(PlayerPrefs.GetString("level3Clear") =="true")
		{
					lockedImageGO[2].SetActive(false);
					unlockedImageGO[2].SetActive(true);
		}
		if(PlayerPrefs.GetString("level4Clear") =="true")
		{
					lockedImageGO[3].SetActive(false);
					unlockedImageGO[3].SetActive(true);
		}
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
