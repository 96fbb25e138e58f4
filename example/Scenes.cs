// Builds each scene of the game from its own components, as Unity's scene load would, with blank
// placeholder objects for the art and UI that the engine scenes hold.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders run inside Engine.Load while it marks the scene as building, so AddComponent and
/// SetActive wake nothing until the whole scene is wired; the order of assignments within a builder
/// therefore makes no difference to Awake.
/// </summary>
public static class Scenes
{
	/// <summary>Placeholders for screens, menus, images and cameras, shown while active.</summary>
	public static readonly List<GameObject> shown = new List<GameObject>();
	/// <summary>Objects whose place the player watches.</summary>
	public static readonly List<GameObject> watched = new List<GameObject>();

	public static void Register()
	{
		// Build indices follow this order: Menu 0, MissionSelection 1, Store 2, MiddleEastScene 3,
		// then Level1 to Level9 as 4 to 12. Store and MiddleEastScene get no builder, so they load
		// empty.
		Engine.scenes = new[] { "Menu", "MissionSelection", "Store", "MiddleEastScene" }
			.Concat(Enumerable.Range(1, 9).Select(n => "Level" + n)).ToArray();
		Engine.builders["Menu"] = Fresh(Menu);
		Engine.builders["MissionSelection"] = Fresh(MissionSelection);
		// Skip(4) leaves the nine levels, which all share Mission; Mission tells them apart by the
		// loaded scene name.
		foreach (var level in Engine.scenes.Skip(4)) Engine.builders[level] = Fresh(Mission);
	}

	// Each build starts the shown and watched lists anew.
	static Action Fresh(Action build)
	{
		// Load destroys the old objects, but these lists are kept apart from the scene, so without
		// clearing they would hold every earlier scene's placeholders.
		return () =>
		{
			shown.Clear();
			watched.Clear();
			build();
		};
	}

	/// <summary>
	/// Inactive unless asked otherwise; typeof(Transform) can be passed as a no-op, since the
	/// GameObject constructor skips Transform types.
	/// </summary>
	static GameObject Blank(string name, bool active = false, Transform parent = null, params Type[] components)
	{
		var blank = new GameObject(name, components);
		blank.SetActive(active);
		blank.transform.parent = parent;
		shown.Add(blank);
		return blank;
	}

	/// <summary>
	/// Names count from 1: Blanks("lockedImage", 4, true) makes lockedImage1 to lockedImage4.
	/// </summary>
	static GameObject[] Blanks(string name, int count, bool active)
	{
		return Enumerable.Range(1, count).Select(n => Blank(name + n, active)).ToArray();
	}

	static GameObject At(GameObject thing, float x, float y, float z)
	{
		thing.transform.position = new Vector3(x, y, z);
		return thing;
	}

	static GameObject Watch(GameObject thing)
	{
		watched.Add(thing);
		return thing;
	}

	/// <summary>
	/// Gives every unset GameObject or component field a blank placeholder named after the field:
	/// an inactive object, carrying a Text where the name ends in Text and an AudioSource where it
	/// ends in Sound, or an object carrying the component.
	/// </summary>
	static T Fill<T>(T script) where T : Component
	{
		// Fields come from typeof(T), the static type, and only public instance fields count. Only
		// null fields are filled, so fields set before the call stay as they are, and arrays and
		// value fields are left alone.
		foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
		{
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Blank(field.Name, false, null, field.Name.EndsWith("Text") ? typeof(Text)
					: field.Name.EndsWith("Sound") ? typeof(AudioSource) : typeof(Transform)));
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(script, new GameObject(field.Name, field.FieldType).GetComponent(field.FieldType));
		}
		return script;
	}

	static void Menu()
	{
		// The AudioSource comes from the constructor, so it sits before menu on the same object.
		var menu = new GameObject("Menu", typeof(AudioSource)).AddComponent<menu>();
		menu.loadingTex = Blank("loadingTex", true);
		Fill(menu);
	}

	static void MissionSelection()
	{
		// SelectionLevel is added by the constructor, so it comes before the image selector in the
		// component list, and Frame calls Start and Update in that order.
		var images = new GameObject("MissionSelection", typeof(SelectionLevel)).AddComponent<UnlockedMissionImageSelector>();
		// All four locked images start visible and all four unlocked ones hidden.
		images.lockedImageGO = Blanks("lockedImage", 4, true);
		images.unlockedImageGO = Blanks("unlockedImage", 4, false);
		Fill(new GameObject("GameHelp").AddComponent<GameHelpSelectionLevel>());
	}

	static void Mission()
	{
		var level = Application.loadedLevelName;

		// The player looks through the gaze camera, its child.
		var player = new GameObject("Player", typeof(FPSInputController), typeof(GunHanddle));
		var gaze = new GameObject("GazeCamera", typeof(Camera), typeof(VRCamera));
		// Parenting after creation keeps the local position at zero; since Player sits at the
		// origin, the camera does too.
		gaze.transform.parent = player.transform;
		var aim = gaze.AddComponent<VR_RaycastingControl>();
		aim.player = player;
		aim.FPSMainVRcamera = gaze.GetComponent<VRCamera>();
		Fill(aim);

		new GameObject("HealthBar", typeof(RectTransform), typeof(Image));
		new GameObject("EnemiesCounter", typeof(Text));
		new GameObject("BulletsCounter", typeof(Text));
		foreach (var sound in new[] { "LowHealthSound", "MissionCongratsLine", "MissionCompleteSound" })
			new GameObject(sound, typeof(AudioSource));
		new GameObject("ImpFunctions");
		Blank("OnScreenBloodEffect", true);
		Blank("M24_Gun", true);
		// Colliders are treated as spheres of half the largest scale, so the house's radius is
		// 0.5.
		At(new GameObject("House", typeof(Collider)), 20, 0, 0);

		// Enemies: a soldier, a static gunner and a patrolling truck, slow enough to be shot.
		Enemy("Soldier", -6, 0, 30);
		var gunner = Enemy("Gunner", 6, 0, 30);
		gunner.AddComponent<NavMeshAgent>();
		var gunnerAi = Fill(gunner.AddComponent<VehiclesAi>());
		// Fill sets only null object and component fields, so setting this bool after it gives the
		// same result as setting it before.
		gunnerAi.isStaticEnemy = true;
		var truck = Enemy("Truck", 12, 0, 45);
		// Scale 2 doubles the truck's hit radius to 1.
		truck.transform.localScale = new Vector3(2, 2, 2);
		truck.AddComponent<NavMeshAgent>();
		var patrol = truck.AddComponent<VehiclesAi>();
		// Two patrol points 12 units apart along x at z 45, one on each side of the truck's start
		// at x 12.
		patrol.AllDestinations = new[] { At(new GameObject("PatrolA"), 6, 0, 45), At(new GameObject("PatrolB"), 18, 0, 45) }
			.Select(p => p.transform).ToArray();
		patrol.patrolspeed = 1;
		patrol.patrolPointLeastDelay = 2;
		patrol.patrolPointMostDelay = 5;
		Fill(patrol);
		// As children of the truck, the tyres are destroyed with it.
		for (int n = 1; n <= 2; n++)
			new GameObject("Tyre" + n, typeof(TyreRotator)).transform.parent = truck.transform;

		if (level == "Level2")
		{
			// An enemy vehicle that ends the mission once it reaches its escape point.
			var runner = Enemy("EscapingVehicle", 10, 0, 20);
			// The runner's agent goes straight from x 10 to x 40 at speed 1, so unless stopped it
			// arrives after about 30 seconds of scaled time.
			var exit = At(new GameObject("EscapePoint"), 40, 0, 20);
			var agent = runner.AddComponent<NavMeshAgent>();
			agent.speed = 1;
			agent.destination = exit.transform.position;
			exit.AddComponent<WithoutFireGameOver>().mover = runner;
		}
		if (level == "Level6")
		{
			// Watched, so each view prints its position and the AnimValue its Animator holds.
			var helicopter = Watch(At(new GameObject("Helicopter", typeof(Animator)), 0, 0, 60));
			var flight = helicopter.AddComponent<level6HelicopterAI>();
			flight.myAnimator = helicopter.GetComponent<Animator>();
			flight.FlyingPoints = new[] { At(new GameObject("up"), 0, 5, 60), At(new GameObject("forward"), 0, 4.5f, 80),
				At(new GameObject("leftforward"), -10, 4.5f, 100), At(new GameObject("forward"), -1000, 4.5f, 1000) };
		}
		if (level == "Level9")
			new GameObject("Prisoner", typeof(PrisonerAI));

		var game = new GameObject("GameController", typeof(AudioSource)).AddComponent<GameController>();
		// Ten plain active objects, not added to shown.
		game.allGuns = Enumerable.Range(1, 10).Select(n => new GameObject("Gun" + n)).ToArray();
		game.GamePlayCanvas = Blank("GamePlayCanvas", true);
		game.GamePlayCanvas2 = Blank("GamePlayCanvas2", true);
		game.healthHandlerGO = Blank("healthHandlerGO", true);
		game.BGgamePlayMusic = Blank("BGgamePlayMusic", true);
		// DialogueCanvas starts inactive, so its child menus stay out of the hierarchy and out of
		// Show until it is activated, whatever their own state.
		game.DialogueCanvas = Blank("DialogueCanvas");
		game.PauseMenu = Blank("PauseMenu", false, game.DialogueCanvas.transform);
		game.MissionCompleteMenu = Blank("MissionCompleteMenu", false, game.DialogueCanvas.transform);
		game.MissionFailedMenu = Blank("MissionFailedMenu", false, game.DialogueCanvas.transform);
		// hintText is active itself but stays hidden while PauseMenu is inactive.
		game.hintText = Blank("hintText", true, game.PauseMenu.transform, typeof(Text)).GetComponent<Text>();
		game.hintsLines = new[] { "Hold your gaze on an enemy to fire.", "Use a health kit before your health runs out." };
		game.hintsChineseLines = new[] { "注视敌人即可开火。", "生命耗尽前使用医疗包。" };
		game.envSoundsGO = new[] { new GameObject("EnvSound", typeof(AudioSource)) };
		game.noOfKits = Blank("noOfKits", true, null, typeof(Text));
		// Each public GameController field with an underscore in its name and ending in Text gets
		// a Text placeholder. It goes under MissionCompleteMenu when the name starts with MC_, and
		// under MissionFailedMenu otherwise.
		foreach (var text in typeof(GameController).GetFields().Where(f => f.Name.Contains('_') && f.Name.EndsWith("Text")))
			text.SetValue(game, Blank(text.Name, true, (text.Name.StartsWith("MC_") ? game.MissionCompleteMenu : game.MissionFailedMenu).transform, typeof(Text)));
		game.healthIncreaserBtn = Blank("healthIncreaserBtn", false, null, typeof(Animator), typeof(Image));
		// Fill returns the script, so the health timer's decreaser, filled if unset, is handed to
		// the controller.
		game.healthDecreaserGO = Fill(new GameObject("HealthTimer").AddComponent<startDecreasingHealth>()).decreaser;
		// Runs last, so every field set above is kept.
		Fill(game);

		var briefing = new GameObject("Briefing").AddComponent<TyperEffectLevel3>();
		briefing.message1 = "Enemies hold the valley.";
		briefing.message2 = "Gaze at each to fire.";
		briefing.message3 = "Leave none alive.";
		briefing.voicePrompts = Blanks("voicePrompt", 3, false);
		Fill(briefing);
		new GameObject("BinocularSkip", typeof(BinocAnimSkipBtn));

		// Props.
		Watch(At(new GameObject("Jet", typeof(hfhhf)), 0, 50, 0));
		At(new GameObject("BloodDecal", typeof(size)), 0, 0, 5);
		var mover = Watch(At(new GameObject("Mover"), 0, 0, 10)).AddComponent<movment>();
		mover.Ltarget = At(new GameObject("Ltarget"), -5, 0, 10);
		mover.Rtarget = At(new GameObject("Rtarget"), 5, 0, 10);
		Fill(mover);
		// Fill gives myFake an inactive placeholder when it is unset, and that placeholder is then
		// switched on; the scene is still building, so this wakes nothing yet.
		Fill(new GameObject("FakeEnemySwap").AddComponent<deleteFakeEnemy>()).myFake.SetActive(true);
		new GameObject("ScoreLabel", typeof(deleteme));
		new GameObject("Scope", typeof(GUITexture), typeof(guiTextureset)).GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		var wreck = new GameObject("Wreck");
		new GameObject("commanche_propeller").transform.parent = wreck.transform;
		// The propeller is a child of Wreck, and testing1 is pointed at the wreck's transform.
		new GameObject("WreckCheck").AddComponent<testing1>().deadBody = wreck.transform;
		new GameObject("gui", typeof(gui));
	}

	static GameObject Enemy(string name, float x, float y, float z)
	{
		// Each enemy is watched, carries a unit-scale collider at the given point and is tagged
		// EnemyRoot.
		var enemy = Watch(At(new GameObject(name, typeof(Collider)), x, y, z));
		enemy.tag = "EnemyRoot";
		return enemy;
	}
}
