// The host's list of scenes in build order. Each is built in code, wired as its scene file would
// wire it; the prefabs (missile, explosion) stay out of the scene.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The order is the build index: Engine.Start opens index 0 (Scene_3Menu), LoadLevel(int) and
	/// Application.loadedLevel use these positions, and a name missing from the list cannot be
	/// loaded.
	/// </summary>
	public static readonly string[] List = { "Scene_3Menu", "Scene_Store", "storeScene2", "Scene_Levels",
		"GamePlay1", "scene2", "scene3", "GamePlay3", "Scene_1", "Scene_2", "Scene_3", "Scene_4", "Scene4d", "Scene_5" };

	public static void Build(string scene)
	{
		// Every scene gets its camera first, so Mission's Find("MainCamera") below always finds
		// it.
		MainCamera("MainCamera");
		if (scene == "Scene_3Menu")
			Menu();
		else if (scene == "Scene_Store" || scene == "storeScene2")
			Store();
		else if (scene.StartsWith("Scene_") && scene != "Scene_Levels" || scene == "Scene4d")
			Mission(scene);
		else if (scene != "Scene_Levels")
			PauseLevel();
	}

	static void Menu()
	{
		GameObject canvas = Obj("Canvas");
		MyMainMenuController m = Obj("MenuController").AddComponent<MyMainMenuController>();
		m.click = new AudioClip { name = "click" };
		m.Menu = Obj("Menu", canvas);
		// Dialogs start inactive; their scripts are first woken when something later calls
		// SetActive(true) on them.
		m.quitdialog = Obj("QuitDialog", canvas, false);
		m.Setting = Obj("Settings", canvas, false);
		m.soundBar = Bar("SoundBar", m.Setting);
		m.musicBar = Bar("MusicBar", m.Setting);
		m.soundButton = Btn("SoundButton", m.Setting);
		m.helpImg = Obj("Help", canvas, false);
		m.soundObject = Obj("Music");
		m.soundObject.AddComponent<AudioSource>();
		// The two sources sit on separate top-level objects, so each has its own volume and
		// enabled state.
		m.Soundaudio = new[] { Obj("EngineSound").AddComponent<AudioSource>(), Obj("Effects").AddComponent<AudioSource>() };
	}

	static void Store()
	{
		GameObject canvas = Obj("Canvas");
		MyStoreController s = Obj("Store").AddComponent<MyStoreController>();
		s.ButtonClick = new AudioClip { name = "click" };
		s.dollartext = Obj("Cash", Obj("CashBar", canvas)).AddComponent<Text>();
		s.play = Btn("Play", canvas).gameObject;
		s.buy = Btn("Buy", canvas).gameObject;
		s.PurchaseBundle = Obj("CashOffer", canvas, false);
		s.NextButton = Btn("Next", canvas).gameObject;
		s.PreviousButton = Btn("Previous", canvas).gameObject;
		// Eleven panels, Panel0 to Panel10, all hidden under the canvas; the eleven jets sit at
		// the top level, outside the canvas, also hidden.
		s.panels = Enumerable.Range(0, 11).Select(i => Obj("Panel" + i, canvas, false)).ToArray();
		s.jets = Enumerable.Range(0, 11).Select(i => Obj("Jet" + i, null, false)).ToArray();
	}

	static void Mission(string scene)
	{
		// The missile prefab is not in the scene list, so it gets no Update and is not found by
		// name or tag until a copy is instantiated.
		GameObject missile = Missile();
		GameObject chase = MainCamera("ChaseCam");
		// The chase camera starts off; CameraSwitch sets both cameras' active state from its flag
		// every Update, so after the first frame this is its job.
		chase.SetActive(false);
		GameObject player = Obj("Player", null, true, "Player");
		// The player starts 1000 units up at the origin; the enemies and targets below are placed
		// ahead of it along z.
		player.transform.position = new Vector3(0, 1000, 0);
		player.AddComponent<JetController>();
		player.AddComponent<DamageManager>();
		player.AddComponent<RadarSystem>();
		player.AddComponent<Animator>();
		// The eleven selectable jets are hidden children of the player, so they move and hide with
		// it.
		player.AddComponent<heliselector>().helis = Enumerable.Range(0, 11).Select(i => Obj("Jet" + i, player, false)).ToArray();
		// The player's only launcher is tagged "guided", so the ammo cost counts just the shots of
		// that launcher.
		player.AddComponent<AmmoUsedCost>().launchers = new[] { Launcher(player, missile, "guided") };
		chase.AddComponent<turning>().player_homove_parent = player;

		GameObject gui = Obj("GUI");
		gui.AddComponent<Timer>();
		CameraSwitch cameras = gui.AddComponent<CameraSwitch>();
		// This Find uses First and throws if the name is missing; the camera was made at the start
		// of Build.
		cameras.firstCamera = Find("MainCamera");
		cameras.secondCamera = chase;
		gui.AddComponent<FireController1>();
		gui1 g = gui.AddComponent<gui1>();
		g.ButtonClick = new AudioClip { name = "click" };
		g.guidedMissileNum = 2;
		GameObject canvas = Obj("Canvas");
		g.TopBar = Obj("TopBar", canvas);
		g.txtCash = Obj("Cash", g.TopBar).AddComponent<Text>();
		g.guided_missile_no = Obj("GuidedMissiles", g.TopBar).AddComponent<Text>();
		g.Speedmeter = Obj("Speedmeter", g.TopBar);
		g.speedText = Obj("Speed", g.Speedmeter).AddComponent<Text>();
		g.Altmeter = Obj("Altmeter", g.TopBar);
		g.AltitudeText = Obj("Altitude", g.Altmeter).AddComponent<Text>();
		g.Lmissile = Bar("LeftMissile", g.TopBar);
		g.Rmissile = Bar("RightMissile", g.TopBar);
		g.GuidedFire = Btn("FireGuided", g.TopBar);
		g.GuidedFireFiller = Btn("GuidedFiller", g.GuidedFire.gameObject);
		g.Filler = g.GuidedFireFiller.gameObject.AddComponent<Animator>();
		g.PlayerHealth = Bar("Health", g.TopBar);
		g.PauseMenu = Obj("PauseMenu", canvas, false);
		g.PauseMenu.AddComponent<RadarDisable>();
		g.MC = Obj("MissionCompleteDialog", canvas, false);
		g.MF = Obj("MissionFailedDialog", canvas, false);
		g.MF.AddComponent<reload>();
		g.GMissileBundle = Obj("GuidedMissileOffer", canvas, false);
		g.MissileBundle = Obj("MissileOffer", canvas, false);
		g.BoostBundle = Obj("BoostOffer", canvas, false);
		// Both fields hold the same panel object, and the two bar fields below hold the same
		// Image, so a change through either name shows on the other.
		g.loadingPanel = g.loading_panel = Obj("Loading", canvas, false);
		g.Loading_bar = g.loading_barImage = Bar("LoadingBar", g.loadingPanel);
		// Images start full (fill 1), so the loading bar is emptied explicitly.
		g.Loading_bar.fillAmount = 0;
		g.finalCam = Obj("FinalCam");

		CommandSounds voice = Obj("cva", null, true, "cva").AddComponent<CommandSounds>();
		voice.missionFailed = new AudioClip { name = "mission failed" };
		voice.missionComplete = new AudioClip { name = "mission complete" };
		voice.oneTargetRemaining = new AudioClip { name = "one target remaining" };
		Obj("Crosshair", canvas, true, "Crosshair");
		Place(Obj("MissionPoint", null, true, "MissionComplete"), 0, 0, 5000);
		Place(Obj("Wingman"), 0, 0, 4000).AddComponent<movetowards>();
		GameObject leader = Place(Obj("EnemyJet1", null, true, "EnemyJet"), 0, 1000, 3000);
		// The left side is evaluated first, so translation is added before the Animator it is
		// given; scripts added during the build are not woken until Open wakes the finished scene.
		leader.AddComponent<translation>().x = leader.AddComponent<Animator>();
		Place(Obj("EnemyJet2", null, true, "EnemyJet"), 500, 1200, 3500);
		// Target1 and Target2 stand 10 units apart near the turret at x 90, while Target3 is far
		// off at x 2000.
		Place(Obj("Target1", null, true, "cub"), 100, 0, 2000);
		Place(Obj("Target2", null, true, "cub"), 110, 0, 2010);
		Place(Obj("Target3", null, true, "cub"), 2000, 0, 2000);
		// The turret is given the player as the object it turns toward.
		Place(Obj("Turret"), 90, 0, 2000).AddComponent<look_at_camp>().camp = player;
		// Only Scene4d gets the enemy base and the runway, so landing, which needs an object
		// tagged "Runway", is possible only there.
		if (scene == "Scene4d") {
			Place(Obj("EnemyBase", null, true, "EnemyBase"), 2000, 0, 2500);
			Place(Obj("Runway", null, true, "Runway"), 0, 0, 3000);
		}
	}

	static void PauseLevel()
	{
		GameObject canvas = Obj("Canvas");
		Pause p = Obj("GameMenu").AddComponent<Pause>();
		p.click = new AudioClip { name = "click" };
		p.TopBar = Obj("TopBar", canvas);
		p.PauseMenu = Obj("PauseMenu", canvas, false);
		p.PauseTip = Obj("PauseTip", p.PauseMenu).AddComponent<Text>();
		p.GameOverDialog = Obj("GameOverDialog", canvas, false);
		p.gameOverTip = Obj("GameOverTip", p.GameOverDialog).AddComponent<Text>();
		p.MissionCompdialog = Obj("MissionCompleteDialog", canvas, false);
		// The five texts are created in this order under the dialog, and the indices below depend
		// on it.
		Text[] texts = new[] { "PreviousCash", "DestructionCash", "AmmoUsed", "MissionReward", "TotalCash" }
			.Select(n => Obj(n, p.MissionCompdialog).AddComponent<Text>()).ToArray();
		p.PreviousCashText = texts[0];
		p.DestructionCashText = texts[1];
		p.AmmoUsedText = texts[2];
		p.MissionRewardText = texts[3];
		p.TotalCashText = texts[4];
		GameObject player = Obj("Player", null, true, "Player");
		player.AddComponent<RadarSystem>();
		// This launcher is untagged and starts with 30 rounds, unlike the mission's guided
		// launcher.
		WeaponLauncher launcher = Launcher(player, Missile(), "Untagged");
		launcher.Ammo = 30;
		player.AddComponent<AmmoUsedCost>().launchers = new[] { launcher };
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// The GameObject constructor adds the object to Engine.objects, so it belongs to the scene
		// from here on.
		GameObject g = new GameObject(name) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		// The active state is set after parenting; during the build Wake returns at once, and Open
		// wakes the active roots when the build is done.
		g.SetActive(active);
		return g;
	}

	static GameObject Find(string name) { return Engine.objects.First(g => g.name == name); }

	static GameObject Place(GameObject g, float x, float y, float z)
	{
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static Image Bar(string name, GameObject parent) { return Obj(name, parent).AddComponent<Image>(); }

	static Button Btn(string name, GameObject parent)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<Image>();
		// The Image is added before the Button, because Button.image reads the Image on the same
		// object.
		return g.AddComponent<Button>();
	}

	static GameObject MainCamera(string name)
	{
		GameObject g = Obj(name, null, true, "MainCamera");
		g.AddComponent<Camera>();
		g.AddComponent<AudioSource>();
		return g;
	}

	/// <summary>The missile prefab, carrying src/missile.cs, with its explosion prefab; neither is in the scene.</summary>
	static GameObject Missile()
	{
		// The constructor has just registered both objects in the scene; they are removed at once
		// so they are never woken, updated or found, and only instantiated copies appear.
		GameObject explosion = new GameObject("Explosion"), missile = new GameObject("missile") { tag = "arms" };
		Engine.objects.Remove(explosion);
		Engine.objects.Remove(missile);
		missile.AddComponent<missile>().maxExplosion = explosion;
		return missile;
	}

	/// <summary>A launcher on the player, with its right (0) and left (1) outers.</summary>
	static WeaponLauncher Launcher(GameObject player, GameObject missile, string tag)
	{
		WeaponLauncher w = Obj("Launcher", player, true, tag).AddComponent<WeaponLauncher>();
		w.Missile = missile;
		// The order matters: index 0 is the right outer and index 1 is the left.
		w.MissileOuter = new[] { Obj("RightOuter", w.gameObject).transform, Obj("LeftOuter", w.gameObject).transform };
		return w;
	}
}
