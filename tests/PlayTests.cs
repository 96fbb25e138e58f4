/*
 * Drives each scene through the text commands in Game and checks the objects shown, PlayerPrefs,
 * static fields and printed output that result. Every test starts from Reset, loads a scene with
 * "load", advances time with "wait" or Until, and acts with "click", "press", "look" and "pref".
 * Some tests write the health bar fill or a static flag directly, then wait briefly so the scripts
 * react. Timed rules are usually checked from both sides, with one wait just short of the expected
 * moment and one just past it, because Until advances in 1/30 s frames.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>One test for each thing the game offers a player, each from the example's start.</summary>
public class PlayTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so this constructor clears prefs, time scale and
	/// statics before every test.
	/// </summary>
	public PlayTests() { Reset(); }

	[Fact]
	public void MenuSeedsSettingsAndShowsLoadingOnFirstVisitOnly()
	{
		// A total of 4.9 s falls just inside the loading screen, and the later 0.2 s wait passes
		// the 5 s mark, when the normal canvas replaces it.
		Do("load Menu", "wait 4.9");
		Assert.Equal(new[] { "True", "True", "False" }, new[] { "SoundOn", "MusicOn", "AdsFree" }.Select(k => PlayerPrefs.GetString(k)));
		Assert.True(PlayerPrefs.HasKey("TotalCash") && PlayerPrefs.GetInt("TotalCash") == 0);
		Assert.True(Shown("loadingTex") && !Shown("NormalCanvas"));
		Do("wait 0.2");
		Assert.True(!Shown("loadingTex") && Shown("NormalCanvas") && Shown("BGMusicGO"));

		// The second load shows the canvas after only 0.1 s, so the loading screen is not repeated
		// while the static first-start flag stays cleared.
		Do("pref MusicOn False", "load Menu", "wait 0.1");
		Assert.True(Shown("NormalCanvas") && !Shown("BGMusicGO"));
	}

	[Fact]
	public void ToggledSoundAndMusicAreKeptForLaterScenes()
	{
		Do("load Menu", "wait 5.1", "click ToggleSound", "click ToggleMusic");
		Assert.True(Shown("SoundOffGO") && !Shown("SoundOnGO") && Shown("MusicOffGO") && !Shown("MusicOnGO") && !Shown("BGMusicGO"));
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));

		// With both settings off, Level1 starts neither the voice prompt nor the binocular music.
		Do("load Level1", "wait 1");
		Assert.False(Shown("voicePrompt1") || Shown("MusicBGBinocularAnim"));
		// Toggling sound on again changes only the sound icons, and music stays off.
		Do("load Menu", "wait 0.1", "click ToggleSound");
		Assert.True(Shown("SoundOnGO") && Shown("MusicOffGO"));
	}

	[Fact]
	public void MenuButtonsAndEscape()
	{
		Do("load Menu", "wait 5.1", "press Escape");
		Assert.True(Shown("exitDialogueCanvas") && !Shown("NormalCanvas"));
		Do("click NoQuit", "click InfoClicked");
		Assert.True(Shown("informationCanvas") && !Shown("exitDialogueCanvas"));
		Do("press Escape", "click settingsClicked");
		Assert.True(!Shown("informationCanvas") && Shown("NormalCanvas") && Shown("swipeGO") && Shown("moreAppsGO"));
		Do("click StoreBtnClicked");
		// This first store click leaves Menu loaded and only hides the swipe and sound objects,
		// while the click after quitting loads the Store scene.
		Assert.True(Application.loadedLevelName == "Menu" && !Shown("swipeGO") && !Shown("SoundOnGO"));
		Assert.Contains("Opened https://play.google.com/store/apps/developer?id=Sample+Games+Studio", Do("click MoreAppsClicked"));
		Do("click YesQuit");
		Assert.True(Application.quitRequested);

		Do("click StoreBtnClicked");
		Assert.Equal("Store", Application.loadedLevelName);
		// imageCount is static and Reset does not clear it, so it is zeroed here to make the
		// single increment from PlayClicked countable.
		SelectionLevel.imageCount = 0;
		Do("load Menu", "click PlayClicked");
		Assert.Equal(1, SelectionLevel.imageCount);
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ClearedMissionsShowUnlockedAndHelpArrowOnFirstInstall()
	{
		// Prefs are written in both "true" and "True" forms, and level 4 still shows as locked.
		Do("pref level1Clear true", "pref level3Clear true", "pref level4Clear True", "load MissionSelection", "wait 0.1");
		Assert.True(Shown("unlockedImage1") && !Shown("lockedImage1") && Shown("unlockedImage3") && !Shown("lockedImage3"));
		Assert.True(Shown("lockedImage2") && !Shown("unlockedImage2") && Shown("lockedImage4") && !Shown("unlockedImage4"));
		Assert.True(Shown("arrowHelp"));

		// The help arrow depends only on FirstTimeInstall being absent, which Reset's DeleteAll
		// ensures.
		Do("pref FirstTimeInstall False", "load MissionSelection", "wait 0.1");
		Assert.False(Shown("arrowHelp"));
	}

	[Fact]
	public void HudCountersAndAHealthKit()
	{
		Do("pref TotalHealthKits 2", "pref TotalBullets 7", "load Level1", "wait 0.1");
		Assert.Equal(new[] { "3", "7", "2" }, new[] { "EnemiesCounter", "BulletsCounter", "noOfKits" }.Select(Text));
		Assert.True(Shown("healthIncreaserBtn"));

		// The health decreaser is not in the first commit: the test lowers the bar as it would.
		var bar = Script<Image>("HealthBar");
		// A fill of 0.42 reads back as PlayerHealth 42 after the next frame, and one kit then adds
		// 0.166, giving 0.586.
		bar.fillAmount = 0.42f;
		Do("wait 0.1");
		Assert.Equal(42, GameController.PlayerHealth);
		Do("click IncreaseHealthBtn");
		Assert.Equal(0.586f, bar.fillAmount, 3);
		Assert.Equal("1", Text("noOfKits"));
	}

	/// <summary>
	/// Counts FirstFireDone calls that reach the ImpFunctions object, so the test can check that
	/// the first kill raises it exactly once.
	/// </summary>
	class FirstFireReceiver : MonoBehaviour
	{
		public int received;
		void FirstFireDone() { received++; }
	}

	[Fact]
	public void GazeZoomsAndFiresAndStartsTheHealthTimer()
	{
		Do("load Level1", "wait 0.1");
		var receiver = GameObject.Find("ImpFunctions").AddComponent<FirstFireReceiver>();
		Do("look Soldier");
		// Looking at an enemy zooms the gaze camera from 60 to 20 at once.
		Assert.Equal(20, Fov());
		// By 0.6 s the shot at the half-second mark has killed the soldier.
		Do("wait 0.6");
		Assert.False(Shown("Soldier"));
		Assert.Equal(1, GameController.enemyKilled);
		Assert.Equal(1, receiver.received);
		Assert.True(FPSInputController.firstFire);
		Assert.False(Shown("decreaser"));
		// The health decreaser appears between 2.6 and 2.8 s after the first look.
		Do("wait 2.1");
		Assert.True(Shown("decreaser"));

		// Looking away from enemies for more than 4 s restores the field of view to 60.
		Do("look House", "wait 4.1");
		Assert.Equal(60, Fov());
	}

	[Fact]
	public void PauseStopsPlayAndAsksForAdsThenResumes()
	{
		Do("pref AdsFree False", "load Level1", "wait 0.1");
		// The hint list is read before pausing so the displayed hint can be checked against it.
		var hints = Script<GameController>("GameController").hintsLines;
		var printed = Do("press Escape");
		Assert.True(Shown("PauseMenu") && !Shown("GamePlayCanvas") && AudioListener.pause);
		Assert.Contains(Text("hintText"), hints);
		// Pausing leaves a time scale of 0.001 instead of 0, and resuming sets it back to 1.
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Contains("Ads: show banner", printed);
		Assert.Contains("Ads: show interstitial", printed);

		Do("press Escape");
		Assert.True(!Shown("PauseMenu") && Shown("GamePlayCanvas") && !AudioListener.pause && !GameController.isPause);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AllEnemiesKilledCompletesCreditsAndLoadsTheNextMission()
	{
		Do("pref TotalCash 100", "pref LevelLoadNow 1", "load Level1", "wait 0.1");
		// Kill asserts that each enemy falls within a second of being looked at.
		Kill("Soldier", "Gunner", "Truck");
		// The complete menu is still hidden 1.9 s after the last kill and shown by 2.1 s.
		Do("wait 1.9");
		Assert.False(Shown("MissionCompleteMenu"));
		Do("wait 0.2");
		Assert.True(Shown("MissionCompleteMenu") && !Shown("GamePlayCanvas"));
		Assert.Equal(new[] { " 3", " 150", " 150", " 1000" },
			new[] { "MC_enemyKilledText", "MC_scoreText", "MC_rewardedCoinsText", "MC_bonusCoinsText" }.Select(Text));
		Do("wait 2");
		// Crediting comes 2 s later: 100 starting cash + 150 score + 1000 bonus = 1250, and
		// LevelLoadNow moves from 1 to 2.
		Assert.Equal(1250, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal(" 1250", Text("MC_totalCoinsText"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelLoadNow"));
		Assert.Equal("true", PlayerPrefs.GetString("level1Clear"));
		// Level2 loads about 1.2 s after the totals are shown.
		Do("wait 1.2");
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void DeathShowsTheFailedScreenAndReloadsTheMission()
	{
		Do("pref TotalCash 10", "load Level1", "wait 0.1");
		Kill("Soldier");
		// Nothing in the first commit lowers the health bar: the test empties it as the decreaser would.
		Script<Image>("HealthBar").fillAmount = 0;
		Do("wait 0.1");
		Assert.True(GameController.isGameOver && !Shown("Gun8") && Shown("Gun1"));
		Do("wait 0.3");
		Assert.True(Shown("deathCamera") && !Shown("M24_Gun") && !Shown("MissionFailedMenu"));
		// The failed menu appears after roughly 4 s: the death camera shows by 0.4 s and the menu
		// by 4.0 s.
		Do("wait 3.6");
		Assert.True(Shown("MissionFailedMenu") && !Shown("Player"));
		// One kill of three earns 50, so 10 starting cash + 50 = 60.
		Assert.Equal(new[] { " 1/3", " 50", " 50", " 60" },
			new[] { "Mfailed_enemyKilledText", "Mfailed_scoreText", "Mfailed_rewardedCoinsText", "Mfailed_totalCoinsText" }.Select(Text));
		Do("wait 2");
		Assert.Equal(60, PlayerPrefs.GetInt("TotalCash"));
		Do("wait 1.2");
		// After the failed screen the mission reloads, bringing back the soldier and player and
		// clearing isGameOver.
		Assert.True(Shown("Soldier") && Shown("Player") && !GameController.isGameOver);
		Assert.Equal("Level1", Application.loadedLevelName);

		Do("load Level2");
		// In Level2 the mission fails without any player action once the escaping vehicle gets
		// within 3 units of the escape point, and this happens in under 30 s.
		Assert.True(Until(() => GameController.isGameOver) < 30);
		Assert.True(Vector3.Distance(GameObject.Find("EscapingVehicle").transform.position, GameObject.Find("EscapePoint").transform.position) < 3);
	}

	[Fact]
	public void MissionButtonsLoadTheirScenes()
	{
		Do("load Level3", "wait 0.1");
		var player = GameObject.Find("Player");
		Do("click ReplayClicked");
		// Replay reloads the same scene, which the test detects as a new Player object.
		Assert.True(Application.loadedLevelName == "Level3" && GameObject.Find("Player") != player);
		Do("click NextMission");
		Assert.Equal("Level4", Application.loadedLevelName);
		player = GameObject.Find("Player");
		Do("wait 0.1");
		// A short wait after loading keeps the same Player, so the earlier inequality comes from
		// the reload and not from a per-frame replacement.
		Assert.Same(player, GameObject.Find("Player"));
		Do("click NextButton");
		Assert.Equal("Level5", Application.loadedLevelName);
		player = GameObject.Find("Player");
		Do("click RestartButton");
		Assert.True(Application.loadedLevelName == "Level5" && GameObject.Find("Player") != player);
		Do("click MenuClicked");
		// MenuClicked from a mission opens the Store scene, not Menu.
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void Level9CompletesOnlyThroughThePrisoner()
	{
		Do("load Level9", "wait 0.1");
		Kill("Soldier", "Gunner", "Truck");
		Do("wait 3");
		// Killing all enemies in Level9 only shows the lock prompt, and the mission stays
		// incomplete.
		Assert.True(Shown("breakLockText") && !GameController.isMissionComplete && !Shown("MissionCompleteMenu"));

		// What breaks the lock and rescues the prisoner is not in the first commit: the test sets its flags.
		PrisonerAI.lockBroken = true;
		GameController.isMissionComplete = true;
		Do("wait 0.1");
		// Once the lock is broken the prisoner camera replaces the gameplay canvas, and the
		// complete menu follows about 2 s later.
		Assert.True(Shown("PrisonerShowingCameraMC") && !Shown("GamePlayCanvas") && !Script<Text>("breakLockText").enabled);
		Do("wait 2.1");
		Assert.True(Shown("MissionCompleteMenu"));
		Assert.Equal("true", PlayerPrefs.GetString("level9Clear"));

		Do("load Level9", "wait 0.1");
		// prisonerDead is a static flag that the scene watches, so setting it and waiting one step
		// shows the killed text.
		GameController.prisonerDead = true;
		Do("wait 0.1");
		Assert.True(Shown("PrisonerKilledText"));
	}

	[Fact]
	public void BriefingTypesThreeMessagesInTurn()
	{
		// Sound and music are set on because the voice prompts and binocular music only appear
		// with them.
		Do("pref SoundOn True", "pref MusicOn True", "load Level1", "wait 0.5");
		var briefing = Script<TyperEffectLevel3>("Briefing");
		// The argument order checks that the typed text so far is a prefix of message1.
		Assert.StartsWith(Text("AllText"), briefing.message1);
		Assert.True(Shown("voicePrompt1") && Shown("MusicBGBinocularAnim") && !Shown("voicePrompt2"));
		// Each message is typed in full before the next voice prompt shows, and message2 is
		// allowed a longer bound.
		Assert.True(Until(() => Text("AllText") == briefing.message1) < 6);
		Assert.False(Shown("voicePrompt2"));
		Assert.True(Until(() => Text("AllText") == briefing.message2) < 7);
		Assert.True(Shown("voicePrompt2") && !Shown("voicePrompt3"));
		Assert.True(Until(() => Text("AllText") == briefing.message3) < 6);
		Assert.True(Shown("voicePrompt3"));
	}

	[Fact]
	public void PatrolDrivesStopsWaitsTwoToFourSecondsAndDrivesOn_StaticEnemyStays()
	{
		Do("load Level1", "wait 0.5");
		var truck = GameObject.Find("Truck").transform;
		var gunner = GameObject.Find("Gunner").transform.position;
		var patrol = truck.GetComponent<VehiclesAi>();
		var points = patrol.AllDestinations;
		var last = truck.position;
		// Compares the position with the one seen on the previous call and stores the new one, so
		// each call reports movement since the last frame and also consumes that frame.
		Func<bool> moving = () =>
		{
			bool moved = Vector3.Distance(last, truck.position) > 0;
			last = truck.position;
			return moved;
		};
		Assert.True(Until(moving) < 1);
		for (int trip = 0; trip < 4; trip++)
		{
			// A stop is taken as the first frame with no movement, and the nearest patrol point
			// should then lie patrolPointDist away, checked to one decimal place.
			Assert.True(Until(() => !moving()) < 20);
			var reached = points.OrderBy(p => Vector3.Distance(p.position, truck.position)).First();
			Assert.Equal(patrol.patrolPointDist, Vector3.Distance(reached.position, truck.position), 1);
			// Fixes the random pick to the other point, so that the wait ends in a drive.
			patrol.AllDestinations = points.Where(p => p != reached).ToArray();
			float wait = Until(moving);
			// The pause must last 2 to 4 s, with 0.1 s of slack on each side for frame stepping.
			Assert.InRange(wait, 2 - 0.1f, 4 + 0.1f);
			patrol.AllDestinations = points;
		}
		// The gunner has no patrol, so its position must be exactly unchanged after the four
		// trips.
		Assert.Equal(0, Vector3.Distance(gunner, GameObject.Find("Gunner").transform.position));
	}

	[Fact]
	public void HelicopterRisesFliesForwardAndTurnsLeft()
	{
		Do("load Level6", "wait 1");
		var helicopter = GameObject.Find("Helicopter");
		Func<int> anim = () => helicopter.GetComponent<Animator>().GetInteger("AnimValue");
		// The helicopter starts airborne at z 60 in animation state 0, then goes to state 1 and
		// then to 2, which carries it past z 79.
		Assert.True(helicopter.transform.position.y > 1 && helicopter.transform.position.z == 60 && anim() == 0);
		Assert.True(Until(() => anim() == 1) < 5);
		Assert.True(Until(() => anim() == 2) < 5);
		Assert.True(helicopter.transform.position.z > 79);
		// After the forward leg it returns to state 1 within 15 s and stops within 1 unit of the
		// leftforward marker.
		Assert.True(Until(() => anim() == 1) < 15);
		Assert.True(Vector3.Distance(helicopter.transform.position, GameObject.Find("leftforward").transform.position) < 1);

		var flight = helicopter.GetComponent<level6HelicopterAI>();
		// Placing it at FlyingPoints[3] shows that arriving at a point sets pointIndex to that
		// point's index.
		helicopter.transform.position = flight.FlyingPoints[3].transform.position;
		Do("wait 0.1");
		Assert.Equal(3, flight.pointIndex);
	}

	[Fact]
	public void SceneProps()
	{
		Do("load Level1");
		Assert.True(Shown("myFake"));
		var printed = Do("wait 1");
		Assert.Contains("namecommanche_propeller", printed);
		Assert.False(Shown("myFake"));
		Assert.Equal(10, GameObject.Find("Jet").transform.position.z, 1);
		Assert.NotEqual(0, GameObject.Find("Tyre1").transform.localRotation.x);
		Assert.Equal("10", GUI.labels.Single());
		// The scope width scales with screen height: 100 pixels at a height of 470.
		Assert.Equal(100 * Screen.height / 470f, Script<GUITexture>("Scope").pixelInset.width, 3);
		Do("wait 10");
		Assert.Equal(2, GameObject.Find("BloodDecal").transform.localScale.x, 1);

		var mover = GameObject.Find("Mover").transform;
		Do("click MoveLeft", "wait 1");
		// MoveLeft moves the mover 0.5 units per second, so 1 s takes it to -0.5, and after a stop
		// 2 s of MoveRight takes it to -0.5 + 1.0 = 0.5.
		Assert.Equal(-0.5f, mover.position.x, 1);
		Do("click StopMoving", "click MoveRight", "wait 2");
		Assert.Equal(0.5f, mover.position.x, 1);
	}
}
