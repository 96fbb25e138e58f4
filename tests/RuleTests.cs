/*
 * Pins down the numeric and ordering rules behind play, each from a fresh Reset: health kit
 * arithmetic, progress prefs on mission completion, the next-mission wrap, the language of pause
 * hints, gaze fire timing and the choice of failure camera. Results are read back from
 * PlayerPrefs, UI components and shown objects after simulated waits.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The rules that play rests on.</summary>
public class RuleTests
{
	public RuleTests() { Reset(); }

	[Fact]
	public void HealthKitAddsUpTo085TopsUpAboveAndStopsTheButtonAnimation()
	{
		// What lowers the bar is not in the first commit: the test sets the fill.
		Do("pref TotalHealthKits 2", "load Level1", "wait 0.1");
		var bar = Script<Image>("HealthBar");
		var animation = Script<Animator>("healthIncreaserBtn");
		bar.fillAmount = 0.1f;
		Do("click IncreaseHealthBtn");
		// Each kit adds 0.166 (0.1 → 0.266 → 0.432), and with no kits left a third click changes
		// nothing.
		Assert.Equal(0.266f, bar.fillAmount, 3);
		Assert.True(animation.enabled);
		Do("click IncreaseHealthBtn");
		Assert.Equal(0.432f, bar.fillAmount, 3);
		// The button animation is off after a kit is spent.
		Assert.False(animation.enabled);
		Do("click IncreaseHealthBtn");
		Assert.Equal(0.432f, bar.fillAmount, 3);

		animation.enabled = true;
		Do("pref TotalHealthKits 3", "click IncreaseHealthBtn");
		Assert.Equal(0.598f, bar.fillAmount, 3);
		Assert.False(animation.enabled);
		// At 0.85 or above a kit fills the bar to 1 instead of adding 0.166, and each use still
		// spends a kit: three kits, three uses, zero left.
		bar.fillAmount = 0.85f;
		Do("click IncreaseHealthBtn");
		Assert.Equal(1, bar.fillAmount);
		bar.fillAmount = 0.86f;
		Do("click IncreaseHealthBtn");
		Assert.Equal(1, bar.fillAmount);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalHealthKits"));
	}

	[Fact]
	public void ProgressStageFollowsTheNextLevelNumberAndTheClearedLevelTheBuildIndex()
	{
		// Each row reads LevelLoadNow and AllLevelsClear before completion and their expected
		// values after: 2→3 stays at stage 0, 4→5 raises it to 1, 6→7 to 2, and 10 raises it to 3
		// with LevelLoadNow becoming any value from 1 to 10.
		foreach (var (loadNow, stage, nextLoad, nextStage) in new[] { (2, 0, 3, 0), (4, 0, 5, 1), (6, 1, 7, 2), (10, 2, 0, 3) })
		{
			// Reset runs again here because the constructor's reset covers only the first row.
			Reset();
			Do("pref LevelLoadNow " + loadNow, "pref AllLevelsClear " + stage, "load Level3", "wait 0.1");
			Script<GameController>("GameController").MissionComplete();
			Assert.Equal(nextStage, PlayerPrefs.GetInt("AllLevelsClear"));
			if (nextLoad > 0) Assert.Equal(nextLoad, PlayerPrefs.GetInt("LevelLoadNow"));
			else Assert.InRange(PlayerPrefs.GetInt("LevelLoadNow"), 1, 10);
			Assert.Equal("true", PlayerPrefs.GetString("level3Clear"));
			// Only the scene actually loaded is marked clear, whatever LevelLoadNow holds.
			Assert.Equal("", PlayerPrefs.GetString("level2Clear") + PlayerPrefs.GetString("level4Clear"));
		}
	}

	[Fact]
	public void NextMissionAfterCompleteFollowsTheLevelAndLevel9WrapsToLevel1()
	{
		foreach (var (level, next) in new[] { ("Level4", "Level5"), ("Level9", "Level1") })
		{
			// The next mission loads between 3.0 and 3.1 s after CallCompleteAds, and from Level9
			// it wraps to Level1.
			Do("load " + level, "wait 0.1", "click CallCompleteAds", "wait 2.9");
			Assert.Equal(level, Application.loadedLevelName);
			Do("wait 0.2");
			Assert.Equal(next, Application.loadedLevelName);
		}
	}

	[Fact]
	public void PauseHintFollowsTheLanguage()
	{
		Do("pref m_Language Chinese", "load Level1", "wait 0.1", "press Escape");
		Assert.Contains(Text("hintText"), Script<GameController>("GameController").hintsChineseLines);
		Do("pref m_Language French", "load Level1", "wait 0.1", "press Escape");
		Assert.True(Shown("PauseMenu"));
		// A language other than Chinese or the default still opens the pause menu, but with an
		// empty hint.
		Assert.Equal("", Text("hintText"));
	}

	[Fact]
	public void GazeZoomsOnceFiresEveryHalfSecondAndZoomsOutAfterFourSecondsAway()
	{
		Do("load Level1", "wait 0.1", "look Soldier", "wait 0.4");
		Assert.True(Shown("Soldier"));
		Assert.Equal(20, Fov());
		// Shots fall 0.5 s and 1.0 s after the first look: the soldier survives 0.4 s, and the
		// gunner, looked at 0.6 s in, survives to 0.95 s and falls by 1.15 s, so switching targets
		// does not restart the fire timer.
		Do("wait 0.2", "look Gunner", "wait 0.35");
		Assert.False(Shown("Soldier"));
		Assert.True(Shown("Gunner"));
		Do("wait 0.2");
		Assert.False(Shown("Gunner"));
		Assert.Equal(20, Fov());
		// Zoom-out needs more than 3.8 s and at most 4.1 s of looking at a non-enemy.
		Do("look House", "wait 3.8");
		Assert.Equal(20, Fov());
		Do("wait 0.3");
		Assert.Equal(60, Fov());
	}

	[Fact]
	public void FailedViewIsTheDeathHelicopterOrPrisonerCamera()
	{
		var cameras = new[] { "deathCamera", "heliShowingCamera", "PrisonerShowingCamera" };
		var causes = new Action[] { () => { }, () => GameController.isMissionFailedUnKilled = true, () => GameController.isMissionFailedPrisonerKilled = true };
		for (int i = 0; i < cameras.Length; i++)
		{
			Do("load Level1", "wait 0.1");
			// What sets these flags and lowers the bar is not in the first commit: the test does.
			causes[i]();
			Script<Image>("HealthBar").fillAmount = 0;
			Do("wait 0.5");
			// Exactly one of the three cameras may be shown: the death camera by default, the
			// helicopter one when the enemy escaped, and the prisoner one when the prisoner was
			// killed.
			Assert.Equal(new[] { cameras[i] }, cameras.Where(Shown));
		}
	}
}
