/*
 * Runs one mission scene. Every frame it reads the health bar and counts the objects tagged
 * EnemyRoot, and turns these into the static flags isGameOver and isMissionComplete, which other
 * scripts can also read and set. Update reacts to those flags by calling MissionComplete or
 * MissionFailed, which switch between the gameplay, pause, complete and failed canvases and play
 * sounds. Rewards go into the TotalCash preference once per outcome, through guarded calculation
 * methods, and the next scene is chosen from the loaded scene name. Many steps are chained with
 * Invoke delays, so the timings shown (2 s, 0.35 s, 3.5 s, 3 s) set the order the player sees.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts can read the outcome; Start resets it because static values keep
    /// their value when the scene is reloaded.
    /// </summary>
    public static bool isGameOver;
    public static bool isMissionComplete;
    
    public GameObject[] allGuns;
    
    
    /// <summary>
    /// Health as a whole percent, recomputed each frame in Update from the bar's fill amount; for
    /// example, a fill of 0.42 gives 42.
    /// </summary>
    public static int  PlayerHealth;
    private GameObject healthBar;

    public GameObject DialogueCanvas;
    public GameObject GamePlayCanvas;
    public GameObject GamePlayCanvas2;
    public static bool isPause;
    public GameObject PauseMenu;
    public GameObject MissionCompleteMenu;
    public GameObject MissionFailedMenu;
    GameObject Sniper;
    FPSInputController controlsScript;

    GameObject ActionCameraGO;
    public GameObject[] envSoundsGO;

    GameObject enemyCounterGO;
    GameObject bulletsCounterGO;

    public GameObject PrisonerShowingCameraMC;

    public int indexOfCurrentGun = 1;
    public AudioClip buttonClick;

    public GameObject deathCamera;
    public static bool isMissionFailedUnKilled = false;
    public static bool isMissionFailedPrisonerKilled = false;
    public GameObject healthDecreaserGO;

    public GameObject noOfKits;
    public GameObject healthIncreaserBtn;
    GameObject lowHealthGO;
    public static int enemyKilled;
    public static int levelScore;
    public static int awardedCoins;
    public GameObject MC_enemyKilledText;
    public GameObject MC_scoreText;
    public GameObject MC_rewardedCoinsText;
    public GameObject MC_totalCoinsText;
    public GameObject MC_bonusCoinsText;
    /// <summary>
    /// Set once MC_Calculations has paid out, so the repeated MissionComplete calls from Update do
    /// not add the reward to TotalCash again.
    /// </summary>
    bool MC_calculationsCalled = false;


    public GameObject Mfailed_enemyKilledText;
    public GameObject Mfailed_scoreText;
    public GameObject Mfailed_rewardedCoinsText;
    public GameObject Mfailed_totalCoinsText;
    /// <summary>
    /// Same guard for the failure payout, which missionFailedGUI can reach many times through the
    /// delayed calls that MissionFailed queues each frame.
    /// </summary>
    bool Mfailed_calculationsCalled = false;

    /// <summary>
    /// Enemy count taken in Start and used as the total in the failed menu's "killed/total" text.
    /// </summary>
    int enemyTotalInThisMission;

    public GameObject MC_lightsEffects;

    public GameObject cinematicSound;

    public GameObject Mfailed_spray;

    //Prisoner killed
    public GameObject PrisonerKilledText;
    public GameObject heliShowingCamera;
    public GameObject PrisonerShowingCamera;

    public static bool prisonerDead;

    public GameObject breakLockText;
    /// <summary>
    /// Pending asynchronous scene load; while it is non-null, the replay, menu and next-mission
    /// buttons do nothing, so a second load cannot start.
    /// </summary>
    AsyncOperation asyncvar;
    public GameObject LoadingCircle;

    /// <summary>
    /// Recomputed each frame at the end of Update from the remaining enemy count and the
    /// first-level flag.
    /// </summary>
    public static bool FireActionCameraBullet;

    public  GameObject healthHandlerGO;

    int totalEnemiesInLevel;
  
    /// <summary>
    /// Set in Start only for MiddleEastScene when LevelLoadNow is 1; while it is true,
    /// FireActionCameraBullet stays true whatever the enemy count.
    /// </summary>
    public static bool firstLevelActionCameraFirstEnemy = false;

    public GameObject ArmourBarBG;
    public GameObject ArmourBarFG;

    public GameObject CanvasFailedReason;

    public string[] hintsLines;
    public Text hintText;

    public GameObject BGgamePlayMusic;

    /// <summary>
    /// Used instead of hintsLines when the m_Language preference is Chinese.
    /// </summary>
    public string[] hintsChineseLines;
    public VR_canvasUIcontroller gazingUIscript;

    /// <summary>
    /// Each of these two flags makes the end-of-mission step (restart or next-mission scheduling,
    /// and the level-progress update) run only once per scene, although the outcome methods are
    /// reached repeatedly.
    /// </summary>
    private bool isDeathAds = true;
    private bool isMissionClearAds = true;
    public static int actionCameraAnimation = 3;

    public static string LoadLevelFromVRAds = "Level1";

    void Awake()
    {
        totalEnemiesInLevel = GameObject.FindGameObjectsWithTag("EnemyRoot").Length;

        healthBar = GameObject.Find("HealthBar");
        Sniper = GameObject.Find("Player");
        controlsScript = Sniper.GetComponent<FPSInputController>();

        // Environment audio sources are switched on only when SoundOn is the string True;
        // otherwise they keep their state from the scene.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            for (int i = 0; i < envSoundsGO.Length; i++)
                envSoundsGO[i].GetComponent<AudioSource>().enabled = true;
        }

        // AudioListener.pause is global, so a pause set by PauseToggle before a scene change would
        // otherwise keep all audio silent.
        AudioListener.pause = false;

        enemyCounterGO = GameObject.Find("EnemiesCounter");
        bulletsCounterGO = GameObject.Find("BulletsCounter");


        // The armour bars are shown when ArmourEquipped is 0 through 4; GetInt returns 0 for a
        // missing key, so they also show when the preference was never set.
        if (PlayerPrefs.GetInt("ArmourEquipped") == 0 ||
            PlayerPrefs.GetInt("ArmourEquipped") == 1 ||
            PlayerPrefs.GetInt("ArmourEquipped") == 2 ||
            PlayerPrefs.GetInt("ArmourEquipped") == 3 ||
            PlayerPrefs.GetInt("ArmourEquipped") == 4)
        {
            ArmourBarBG.SetActive(true);
            ArmourBarFG.SetActive(true);
           
        }
        


        lowHealthGO = GameObject.Find("LowHealthSound");

		// The banner is hidden during play only on Android and only when AdsFree is the string
		// False; a missing key returns an empty string and leaves the banner as it is.
		if(Application.platform == RuntimePlatform.Android)
		{
            if (PlayerPrefs.GetString("AdsFree") == "False")
            {
                AdsManager.Instance.hideBanner();
            }

		}

    }

    /// <summary>
    /// Resets every static flag and counter, because statics keep their values when Restart, Replay
    /// or AutoRestart reloads the scene.
    /// </summary>
    void Start()
    {
        isGameOver = false;
        isMissionComplete = false;
        isPause = false;
        isMissionFailedUnKilled = false;
        isMissionFailedPrisonerKilled = false;
        prisonerDead = false;

        enemyTotalInThisMission = GameObject.FindGameObjectsWithTag("EnemyRoot").Length;

        enemyKilled = 0;
        levelScore = 0;
        awardedCoins = 0;

        MC_calculationsCalled = false;
        Mfailed_calculationsCalled = false;

        healthBar = GameObject.Find("HealthBar");
        Sniper = GameObject.Find("Player");
        controlsScript = Sniper.GetComponent<FPSInputController>();

        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            for (int i = 0; i < envSoundsGO.Length; i++)
                envSoundsGO[i].GetComponent<AudioSource>().enabled = true;
        }

        AudioListener.pause = false;

        enemyCounterGO = GameObject.Find("EnemiesCounter");
        bulletsCounterGO = GameObject.Find("BulletsCounter");
        if(Application.loadedLevelName=="MiddleEastScene" && PlayerPrefs.GetInt("LevelLoadNow")==1)
        {
            print("firstLevelActionCameraFirstEnemy");
            firstLevelActionCameraFirstEnemy = true;
        }

        // The health-kit button is shown only when at least one kit is stored; IncreaseHealthBtn
        // keeps the kit count text in sync afterwards.
        noOfKits.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("TotalHealthKits");
        if (PlayerPrefs.GetInt("TotalHealthKits") > 0)
        {
            healthIncreaserBtn.SetActive(true);
        }
        
        // Initial health comes from the bar's x scale (1.0 gives 100), but Update overwrites it
        // from the fill amount on the first frame.
        PlayerHealth = (int)((healthBar.GetComponent<RectTransform>().localScale.x) * 100);

        // Restores normal speed in case the scene was reloaded while paused at 0.001.
        Time.timeScale = 1f;
    }

    void Update()
    {
        // The cast truncates, so a fill of 0.009 becomes 0 and counts as death in the check below.
        PlayerHealth = (int)(healthBar.GetComponent<Image>().fillAmount * 100);

        if (PlayerHealth <= 0)
        {

            isGameOver = true;
        }

        // When no EnemyRoot objects remain, AllEnemiesDead is queued 2 s later on every frame that
        // the count stays zero; setting the flag more than once changes nothing. Level9 skips this
        // and waits for the prisoner's lock instead.
        if (GameObject.FindGameObjectsWithTag("EnemyRoot").Length <= 0)
        {
            if (GameObject.Find("OnScreenBloodEffect"))
            {
                GameObject.Find("OnScreenBloodEffect").SetActive(false);
            }

            if (Application.loadedLevelName != "Level9")
            {
                Invoke("AllEnemiesDead", 2);
            }
            healthHandlerGO.SetActive(false);
        }

        // MissionComplete runs every frame while the mission stays complete; its payout is guarded
        // by MC_calculationsCalled and its end-of-mission step by isMissionClearAds.
        if (isMissionComplete && !isPause && !isGameOver && Application.loadedLevelName != "Level9")
        {
            controlsScript.enabled = false;
            MissionComplete();
        }

        // Hides the guns at indices 3, 4, 7, 8 and 9, so allGuns must hold at least ten entries.
        // MissionFailed is also entered again on each frame.
        if (isGameOver && !isPause && !isMissionComplete)
        {
            allGuns[7].SetActive(false);
            allGuns[4].SetActive(false);
            allGuns[9].SetActive(false);
            allGuns[3].SetActive(false);
            allGuns[8].SetActive(false);
            controlsScript.enabled = false;
            MissionFailed();
            Destroy(GameObject.Find("LowHealthSound"));
        }

        // On Level9 the break-lock prompt stays up until PrisonerAI.lockBroken is set, after which
        // the next block handles the end of the mission.
        if ((Application.loadedLevelName == "Level9") && (GameObject.FindGameObjectsWithTag("EnemyRoot").Length <= 0) && (!PrisonerAI.lockBroken))
        {
            breakLockText.SetActive(true);
        }

        if (PrisonerAI.lockBroken && (GameObject.FindGameObjectsWithTag("EnemyRoot").Length <= 0))
        {

            if (GameObject.Find("OnScreenBloodEffect"))
            {
                GameObject.Find("OnScreenBloodEffect").SetActive(false);
            }

            // Fires only once isMissionComplete is true, which AllEnemiesDead does not set on
            // Level9; MissionComplete is then delayed 2 s while the prisoner camera is shown.
            if (isMissionComplete && !isPause && !isGameOver)
            {
                controlsScript.enabled = false;
                GamePlayCanvas.SetActive(false);
                Invoke("MissionComplete", 2);
                PrisonerShowingCameraMC.SetActive(true);
            }
            breakLockText.GetComponent<Text>().enabled = false;

        }

        if (prisonerDead && Application.loadedLevelName == "Level9")
        {
            PrisonerKilledText.SetActive(true);
        }

        // While the action camera renders, both gameplay canvases are hidden; they come back only
        // when no pause or end menu owns the screen.
        if (ActionCameraGO)
        {
            if (ActionCameraGO.GetComponent<Camera>().enabled == true)
            {
                GamePlayCanvas.SetActive(false);
                GamePlayCanvas2.SetActive(false);

            }
            else if (ActionCameraGO.GetComponent<Camera>().enabled == false && !isPause && !isMissionComplete && !isGameOver)
            {
                GamePlayCanvas.SetActive(true);
                GamePlayCanvas2.SetActive(true);
            }
        }


        // Escape toggles pause, but not after the mission has ended and not while the action
        // camera is rendering.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!isMissionComplete && !isGameOver)
            {
                if (ActionCameraGO)
                {
                    if (ActionCameraGO.GetComponent<Camera>().enabled == false)
                    {
                        PauseToggle();
                    }

                }
                else
                {
                    PauseToggle();
                }
            }

            
        }

        // The HUD counters update only during live play, so their last values stay frozen under
        // the pause and end menus.
        if (!isGameOver && !isMissionComplete && !isPause)
        {
            enemyCounterGO.GetComponent<Text>().text = string.Empty + GameObject.FindGameObjectsWithTag("EnemyRoot").Length;
            bulletsCounterGO.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("TotalBullets");
        }

        // Example: with one enemy left, the count 1 is below 2, so the flag turns on for the last
        // kill.
        if (GameObject.FindGameObjectsWithTag("EnemyRoot").Length < 2 || firstLevelActionCameraFirstEnemy)
        {
            FireActionCameraBullet = true;
        }
        else
        {
            FireActionCameraBullet = false;
        }

         


        
    }

    public void RestartButton()
    {
        // Resets time scale before reloading, so the reloaded scene does not stay at pause speed.
        Time.timeScale = 1f;
        clickSound();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void NextButton()
    {
        // Loads by build index, so the result depends on the scene order in the build settings.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

      
    void OnGUI()
    {
        
    }

    /// <summary>
    /// Runs 2 s after the last enemy is gone; Update reacts to the flag on later frames.
    /// </summary>
    void AllEnemiesDead()
    {
        isMissionComplete = true;
        if (MC_lightsEffects)
        {
            MC_lightsEffects.SetActive(true);
        }
    }

  

    /// <summary>
    /// Flips pause and makes the pause menu the only visible UI; the end menus are hidden too,
    /// since Escape only allows pausing before the mission ends.
    /// </summary>
    public void PauseToggle()
    {
        isPause = !isPause;

        GamePlayCanvas.SetActive(!isPause);
        GamePlayCanvas2.SetActive(!isPause);
        DialogueCanvas.SetActive(isPause);
        PauseMenu.SetActive(isPause);

        MissionFailedMenu.SetActive(!isPause);
        MissionCompleteMenu.SetActive(!isPause);
        controlsScript.enabled = !isPause;

        // Pause uses a time scale of 0.001, not 0, so scaled time still advances at one thousandth
        // of normal speed.
        if (isPause)
            Time.timeScale = 0.001f;
        else if (!isPause)
            Time.timeScale = 1f;

        if (ActionCameraGO)
        {
            ActionCameraGO.SetActive(!isPause);
        }

        // A random hint is picked in the saved language, which defaults to English; any other
        // language value leaves the old text. The integer Random.Range excludes its upper bound,
        // so the index is in range for a non-empty array.
        if (isPause)
        {
            if (PlayerPrefs.GetString("m_Language", "English") == "English")
            {
                if (hintText)
                {
                    hintText.text = hintsLines[Random.Range(0, hintsLines.Length)];
                }
            }
            else if (PlayerPrefs.GetString("m_Language", "English") == "Chinese")
            {
                if (hintText)
                {
                    hintText.text = hintsChineseLines[Random.Range(0, hintsChineseLines.Length)];
                }
            }
                clickSound();
            if (ActionCameraGO)
            {
                ActionCameraGO.GetComponent<AudioListener>().enabled = false;
            }
            AudioListener.pause = true;

            // A zero-delay Invoke defers the ad call until after this handler returns.
            Invoke("CallPauseAds", 0);
        }
        else
        {
            if (ActionCameraGO)
            {
                ActionCameraGO.GetComponent<AudioListener>().enabled = true;
            }
            AudioListener.pause = false;
            clickSound();

            // Resuming hides the banner that CallPauseAds showed, again only on Android when
            // AdsFree is False.
            if (PlayerPrefs.GetString("AdsFree") == "False")
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    AdsManager.Instance.hideBanner();
                }
            }
        }
    }

    /// <summary>
    /// Shows the completion screen, pays the reward once, moves level progress forward once and
    /// schedules the next mission. Update may call this every frame, so each step that must happen
    /// once sits behind a flag.
    /// </summary>
    public void MissionComplete()
    {
       
        GamePlayCanvas.SetActive(!isMissionComplete);
        GamePlayCanvas2.SetActive(!isMissionComplete);
        DialogueCanvas.SetActive(isMissionComplete);
        MissionCompleteMenu.SetActive(isMissionComplete);
        MissionFailedMenu.SetActive(!isMissionComplete);
        PauseMenu.SetActive(!isMissionComplete);

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            cinematicSound.GetComponent<AudioSource>().enabled = true;
        }
        if (ActionCameraGO)
        {
            ActionCameraGO.SetActive(!isMissionComplete);
        }

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            GameObject.Find("MissionCongratsLine").GetComponent<AudioSource>().enabled = true;
            Invoke("CompleteMusic",0);
        }
        for (int i = 0; i < envSoundsGO.Length; i++)
            envSoundsGO[i].GetComponent<AudioSource>().enabled = false;

       
        MC_Calculations();


        // Score and rewarded coins are 50 per kill, and the bonus is a flat 1000; for example, 6
        // kills show 300 and add 1300 to TotalCash in MC_Calculations.
        MC_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled;
        MC_scoreText.GetComponent<Text>().text = " " + (enemyKilled * 50);
        MC_rewardedCoinsText.GetComponent<Text>().text = " " + (enemyKilled * 50);
        MC_bonusCoinsText.GetComponent<Text>().text = " " + 1000;
        GameObject.Find("LowHealthSound").GetComponent<AudioSource>().enabled = false;

        // LevelLoadNow goes up by one while AllLevelsClear is 0, 1 or 2; after that it is picked
        // at random from 1 to 10.
        if (isMissionClearAds)
        {
            if (PlayerPrefs.GetInt("AllLevelsClear") == 0)
            {
                PlayerPrefs.SetInt("LevelLoadNow", PlayerPrefs.GetInt("LevelLoadNow") + 1);
            }
            else if (PlayerPrefs.GetInt("AllLevelsClear") == 1)
            {
                PlayerPrefs.SetInt("LevelLoadNow", PlayerPrefs.GetInt("LevelLoadNow") + 1);
            }
            else if (PlayerPrefs.GetInt("AllLevelsClear") == 2)
            {
                PlayerPrefs.SetInt("LevelLoadNow", PlayerPrefs.GetInt("LevelLoadNow") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("LevelLoadNow", Random.Range(1, 11));
            }
            PlayerPrefs.Save();
            isMissionClearAds = false;

            // When the new LevelLoadNow plus one is 6, AllLevelsClear becomes 1; at 8 it becomes
            // 2; above 11 it becomes 3 and LevelLoadNow is picked again at random. Example: 4
            // becomes 5, and 5 + 1 = 6 sets AllLevelsClear to 1.
            if ((PlayerPrefs.GetInt("LevelLoadNow") + 1) == 6)
            {
                PlayerPrefs.SetInt("AllLevelsClear", 1);
                PlayerPrefs.Save();
            }
            else if ((PlayerPrefs.GetInt("LevelLoadNow") + 1) == 8)
            {
                PlayerPrefs.SetInt("AllLevelsClear", 2);
                PlayerPrefs.Save();
            }
            else if ((PlayerPrefs.GetInt("LevelLoadNow") + 1) > 11)
            {
                PlayerPrefs.SetInt("AllLevelsClear", 3);
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("LevelLoadNow", Random.Range(1, 11));
            }

            // CallCompleteAds loads the next mission 3 s later, so the completion screen stays up
            // for about 3.1 s.
            Invoke("CallCompleteAds", 0.1f);
        }

        


        if (MC_lightsEffects)
        {
            MC_lightsEffects.SetActive(true);
        }
        // Build indices 4 to 12 map to level1Clear through level9Clear, so these flags also depend
        // on the scene order in the build settings; each is stored as the string true.
        if (Application.loadedLevel == 4)
        {
            PlayerPrefs.SetString("level1Clear", "true");
        }
        if (Application.loadedLevel == 5)
        {
            PlayerPrefs.SetString("level2Clear", "true");
        }
        if (Application.loadedLevel == 6)
        {
            PlayerPrefs.SetString("level3Clear", "true");
        }
        if (Application.loadedLevel == 7)
        {
            PlayerPrefs.SetString("level4Clear", "true");
        }
        if (Application.loadedLevel == 8)
        {
            PlayerPrefs.SetString("level5Clear", "true");
        }
        if (Application.loadedLevel == 9)
        {
            PlayerPrefs.SetString("level6Clear", "true");
        }
        if (Application.loadedLevel == 10)
        {
            PlayerPrefs.SetString("level7Clear", "true");
        }
        if (Application.loadedLevel == 11)
        {
            PlayerPrefs.SetString("level8Clear", "true");
        }
        if (Application.loadedLevel == 12)
        {
            PlayerPrefs.SetString("level9Clear", "true");
        }
    }

    /// <summary>
    /// Runs when music is on: it enables the completion sound, schedules MissionCompleteSound to
    /// enable it again 5 s later, and turns off the background music if one is assigned.
    /// </summary>
    void CompleteMusic()
    {
        GameObject.Find("MissionCompleteSound").GetComponent<AudioSource>().enabled = true;
        Invoke("MissionCompleteSound", 5);
        if (BGgamePlayMusic)
        {
            BGgamePlayMusic.SetActive(false);
        }


    }


    void MissionCompleteSound()
    {
        GameObject.Find("MissionCompleteSound").GetComponent<AudioSource>().enabled = true;
    }

    /// <summary>
    /// Hides the gameplay UI and the complete menu at once; after 0.35 s HideGun shows the failure
    /// camera, and the failed menu itself comes later from missionFailedGUI.
    /// </summary>
    public void MissionFailed()
    {
        MissionCompleteMenu.SetActive(!isGameOver);

        GamePlayCanvas.SetActive(!isGameOver);
        GamePlayCanvas2.SetActive(!isGameOver);
        if (ActionCameraGO)
        {
            ActionCameraGO.SetActive(!isGameOver);
        }

        


        // Clears the static FPSInputController.firstFire, which would otherwise keep its value
        // into the next scene load.
        FPSInputController.firstFire = false;

        Invoke("HideGun", 0.35f);

    }

    public void ReplayClicked()
    {
        

        clickSound();
        // Ignored while an async load is pending, so a click cannot start a second load.
        if (asyncvar == null)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        
    }

    public void MenuClicked()
    {
        // Unpauses global audio first, because the Store scene would otherwise inherit the pause.
        AudioListener.pause = false;

        clickSound();
        if (asyncvar == null)
        {
            Application.LoadLevel("Store");
        }
        
    }

    public void NextMission()
    {
        
        
        clickSound();

        if (asyncvar == null)
        {
             
            
            // Level1 to Level8 load the next level asynchronously with the loading circle shown;
            // any other scene falls back to the next build index.
            LoadingCircle.SetActive(true);
            if (Application.loadedLevelName == "Level1")
            {
                LoadALevel("Level2");
            }
            else if (Application.loadedLevelName == "Level2")
            {
                LoadALevel("Level3");
            }
            else if (Application.loadedLevelName == "Level3")
            {
                LoadALevel("Level4");
            }
            else if (Application.loadedLevelName == "Level4")
            {
                LoadALevel("Level5");
            }
            else if (Application.loadedLevelName == "Level5")
            {
                LoadALevel("Level6");
            }
            else if (Application.loadedLevelName == "Level6")
            {
                LoadALevel("Level7");
            }
            else if (Application.loadedLevelName == "Level7")
            {
                LoadALevel("Level8");
            }
            else if (Application.loadedLevelName == "Level8")
            {
                LoadALevel("Level9");
            }
            else
            {
                Application.LoadLevel(Application.loadedLevel + 1);
            }
        }
        
    }

    /// <summary>
    /// Picks the failure camera: the death camera when neither failure flag is set, the heli camera
    /// when isMissionFailedUnKilled is set, and the prisoner camera when only
    /// isMissionFailedPrisonerKilled is set. If both flags are set, the heli camera wins.
    /// </summary>
    public void HideGun()
    {
        if (Mfailed_spray)
        {
            Mfailed_spray.SetActive(true);
        }


        if (GameObject.Find("M24_Gun"))
        {
            GameObject.Find("M24_Gun").SetActive(false);

        }

        if (isMissionFailedUnKilled == false && isMissionFailedPrisonerKilled == false)
        {
            deathCamera.SetActive(true);

        }
        else if (isMissionFailedUnKilled == true)
        {
            print("Show heli camera");
            if (heliShowingCamera)
            {
                heliShowingCamera.SetActive(true);
            }
        }
        else if (isMissionFailedPrisonerKilled == true)
        {
            if (PrisonerShowingCamera)
            {
                PrisonerShowingCamera.SetActive(true);
            }
        }

        // The failed menu appears 3.5 s later, about 3.85 s after MissionFailed first ran.
        Invoke("missionFailedGUI", 3.5f);

        

        if (lowHealthGO)
        {
            lowHealthGO.GetComponent<AudioSource>().enabled = false;
        }
        
    }

    public void clickSound()
    {

        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            // Plays at volume scale 2 on this object's own AudioSource; it stays silent unless
            // SoundOn is the string True.
            GetComponent<AudioSource>().PlayOneShot(buttonClick, 2f);
        }
        

    }

    public void CallPauseAds()
    {

        // Shows the banner and an interstitial, only on Android and only when AdsFree is the
        // string False.
        if (PlayerPrefs.GetString("AdsFree") == "False")
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // code to run on device only
                
                AdsManager.Instance.showBanner();
                AdsManager.Instance.ShowInterstitail();

                
                
            }
        }
	}

    /// <summary>
    /// Sets BinocAnimSkipBtn.showDescAnimation to true and reloads the current scene 3 s later
    /// through AutoRestart.
    /// </summary>
    public void CallOverAds()
    {
        BinocAnimSkipBtn.showDescAnimation = true;

        Invoke("AutoRestart", 3);
    }


    /// <summary>
    /// Sets the same flag to false and loads the next mission 3 s later through
    /// LoadAutoNextMission.
    /// </summary>
    public void CallCompleteAds()
    {
        BinocAnimSkipBtn.showDescAnimation = false;
        Invoke("LoadAutoNextMission", 3);
    }



    /// <summary>
    /// Shows the failed menu, pays the partial reward once and hides the player; isDeathAds keeps
    /// the automatic restart from being queued more than once.
    /// </summary>
    public void missionFailedGUI()
    {
        if (CanvasFailedReason)
        {
            CanvasFailedReason.SetActive(!isGameOver);
        }
        DialogueCanvas.SetActive(isGameOver);
        MissionCompleteMenu.SetActive(!isGameOver);
        MissionFailedMenu.SetActive(isGameOver);
        PauseMenu.SetActive(!isGameOver);

        Mfailed_Calculations();


        // Example: 3 kills out of 8 show " 3/8", a score of 150 and 150 coins.
        Mfailed_enemyKilledText.GetComponent<Text>().text = " " + enemyKilled + "/" + enemyTotalInThisMission;
        Mfailed_scoreText.GetComponent<Text>().text = " " + (enemyKilled * 50);
        Mfailed_rewardedCoinsText.GetComponent<Text>().text = " " + (enemyKilled * 50);

        Sniper.SetActive(false);

        if (isDeathAds)
        {
            isDeathAds = false;
            Invoke("CallOverAds", 0.1f);
        }
    }

    /// <summary>
    /// Adds 50 per kill plus the 1000 bonus to TotalCash once per scene; the guard resets only in
    /// Start.
    /// </summary>
    void MC_Calculations()
    {
        if (!MC_calculationsCalled)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + ((enemyKilled * 50) + 1000));
        

            MC_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");

            MC_calculationsCalled = true;
        }

    }

    /// <summary>
    /// Works like MC_Calculations without the bonus; for example, 3 kills add 150.
    /// </summary>
    void Mfailed_Calculations()
    {

        if (!Mfailed_calculationsCalled)
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + (enemyKilled * 50));
           

            Mfailed_totalCoinsText.GetComponent<Text>().text = " " + PlayerPrefs.GetInt("TotalCash");

            Mfailed_calculationsCalled = true;
        }
    }


    /// <summary>
    /// Spends one kit. At a fill of 0.85 or below it adds 0.166; above 0.85 it sets the fill to 1.
    /// With no kits, nothing happens. Example: 0.30 becomes 0.466, which is above 0.38 so the
    /// low-health sound stops, but not above 0.50, so the button animation keeps running unless
    /// that was the last kit.
    /// </summary>
    public void IncreaseHealthBtn()
    {

        if (healthBar.GetComponent<Image>().fillAmount <= 0.85f && PlayerPrefs.GetInt("TotalHealthKits") > 0)
        {
            healthBar.GetComponent<Image>().fillAmount += 0.166f;
            PlayerPrefs.SetInt("TotalHealthKits", (PlayerPrefs.GetInt("TotalHealthKits") - 1));
            noOfKits.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("TotalHealthKits");
            if (healthBar.GetComponent<Image>().fillAmount > 0.38f)
            {
                lowHealthGO.GetComponent<AudioSource>().enabled = false;
            }
            if (healthBar.GetComponent<Image>().fillAmount > 0.50f || PlayerPrefs.GetInt("TotalHealthKits") <= 0)
            {
                healthIncreaserBtn.GetComponent<Animator>().enabled = false;
                healthIncreaserBtn.GetComponent<Image>().color = new Color(255, 255, 255, 255);
            }
        }
        else if (healthBar.GetComponent<Image>().fillAmount > 0.85f && PlayerPrefs.GetInt("TotalHealthKits") > 0)
        {

            healthBar.GetComponent<Image>().fillAmount = 1;
            PlayerPrefs.SetInt("TotalHealthKits", (PlayerPrefs.GetInt("TotalHealthKits") - 1));
            noOfKits.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("TotalHealthKits");
        }


    }

    public void LoadALevel(string name)
    {
        // The operation is stored before anything else, so the button handlers see a pending load.
        asyncvar = Application.LoadLevelAsync(name);
        Load();
    }

    IEnumerator Load()
    {
        yield return asyncvar;
    }


    /// <summary>
    /// Runs 3 s after completion. Level9 wraps around to Level1, and any other scene name loads
    /// nothing here.
    /// </summary>
    void LoadAutoNextMission()
    {

        if (Application.loadedLevelName == "Level1")
        {
            LoadALevel("Level2");
        }
        else if (Application.loadedLevelName == "Level2")
        {
            LoadALevel("Level3");
        }
        else if (Application.loadedLevelName == "Level3")
        {
            LoadALevel("Level4");
        }
        else if (Application.loadedLevelName == "Level4")
        {
            LoadALevel("Level5");
        }
        else if (Application.loadedLevelName == "Level5")
        {
            LoadALevel("Level6");
        }
        else if (Application.loadedLevelName == "Level6")
        {
            LoadALevel("Level7");
        }
        else if (Application.loadedLevelName == "Level7")
        {
            LoadALevel("Level8");
        }
        else if (Application.loadedLevelName == "Level8")
        {
            LoadALevel("Level9");
        }
        else if (Application.loadedLevelName == "Level9")
        {
            LoadALevel("Level1");
        }

    }

    /// <summary>
    /// Hides the Android banner (when AdsFree is False) and then reloads the current scene after a
    /// failure.
    /// </summary>
    void AutoRestart()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (PlayerPrefs.GetString("AdsFree") == "False")
            {
                AdsManager.Instance.hideBanner();
            }
        }

        Application.LoadLevel(Application.loadedLevel);

    }
   
}
