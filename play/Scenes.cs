// What Unity's five scene files hold, built in code: every object, script, tag, array and skin
// that the game's scripts expect, with named placeholders for textures, clips and fonts.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each name is the string Application.LoadLevel is given; Engine runs the builder after
	/// destroying the old scene's non-persistent roots, and registering a name again replaces its
	/// builder.
	/// </summary>
	public static void RegisterAll()
	{
		Engine.RegisterScene("Mainmenu", Mainmenu);
		Engine.RegisterScene("SelectLevel", SelectLevel);
		Engine.RegisterScene("LoadingScene", LoadingScene);
		Engine.RegisterScene("GamePlayScene", GamePlayScene);
		Engine.RegisterScene("GameOverScene", GameOverScene);
	}

	/// <summary>
	/// The parent is set before SetActive, and objects made inactive here are skipped by Engine's
	/// frame loop, so their scripts get no Awake or Start until they or their parent are activated.
	/// </summary>
	static GameObject Obj(string name, string tag = null, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static Texture Tex(string name) { return new Texture(name); }
	static Font TextFont() { return new Font("textFont"); }
	static AudioClip Clip(string name) { return new AudioClip(name); }

	/// <summary>
	/// Every skin is named mainSkin and holds one custom style per argument, in order; a skin built
	/// with none, as for Menu, Finish and the cars, has no custom styles, so any GetStyle call on
	/// it logs an error and returns a blank style.
	/// </summary>
	static GUISkin Skin(params string[] styles)
	{
		GUISkin skin = new GUISkin { name = "mainSkin", customStyles = new GUIStyle[styles.Length] };
		for (int i = 0; i < styles.Length; i++) skin.customStyles[i] = new GUIStyle(styles[i]);
		return skin;
	}

	public static void Mainmenu()
	{
		// Each of these manager objects is tagged with its own name.
		Obj("GameSettings", "GameSettings").AddComponent<SettingsGame>();
		Obj("GameReadWrite", "GameReadWrite").AddComponent<ReadWriteFile>();
		ManagerSound sound = Obj("GameSound", "GameSound").AddComponent<ManagerSound>();
		sound.btnClick = Clip("btnClick");
		sound.btnGameStart = Clip("btnGameStart");
		ManagerMusic music = Obj("GameMusic", "GameMusic").AddComponent<ManagerMusic>();
		music.backgroundMusic = Clip("backgroundMusic");
		music.backgroundMusicGamePlay = Clip("backgroundMusicGamePlay");
		music.carMusic = Clip("carMusic");
		music.skidMusic = Clip("skidMusic");
		Obj("Ads").AddComponent<AdsInit>();
		Obj("MemoryManager").AddComponent<MemoyManager>();

		GameObject menu = Obj("Menu");
		MainMenu main = menu.AddComponent<MainMenu>();
		main.mainSkin = Skin();
		main.bgTexture = Tex("bgTexture");
		main.textFont = TextFont();
		GUI_MainMenu gui = menu.AddComponent<GUI_MainMenu>();
		gui.titleTexture = Tex("titleTexture");
		gui.buttonsBGTexture = Tex("buttonsBGTexture");
		gui.backgoundTexture = Tex("backgoundTexture");
		gui.lineSeparater = Tex("lineSeparater");
		gui.playButtonStyle = new GUIStyle("playButtonStyle");
		gui.rateButtonStyle = new GUIStyle("rateButtonStyle");
		gui.moreButtonStyle = new GUIStyle("moreButtonStyle");

		GUITouchUpEvent up = MenuButton("Play", 10).AddComponent<GUITouchUpEvent>();
		up.classReference = menu;
		up.MethodName = "StartGame";
		GUITouchDownEvent down = MenuButton("Rate", -5).AddComponent<GUITouchDownEvent>();
		down.classReference = menu;
		down.MethodName = "Rate";
		GUITouchEvent held = MenuButton("More", -20).AddComponent<GUITouchEvent>();
		held.classReference = menu;
		held.MethodName = "MoreGames";
	}

	/// <summary>
	/// Every menu button is a GUITexture whose texture bears the button's name, right-aligned with
	/// an offset of 10, scaled to 300 by 100, and given hover color and scale; the buttons differ
	/// only in name, yOffset and event component.
	/// </summary>
	static GameObject MenuButton(string name, float yOffset)
	{
		GameObject button = Obj(name);
		button.AddComponent<GUITexture>().texture = Tex(name);
		GUIAlignment align = button.AddComponent<GUIAlignment>();
		align.horizontalAlignment = GUIAlignment.GUIHorizontalAlignment.Right;
		align.xOffsset = 10;
		align.yOffsset = yOffset;
		GUIScaling scaling = button.AddComponent<GUIScaling>();
		scaling.width = 300;
		scaling.height = 100;
		button.AddComponent<GUIHoverColor>();
		button.AddComponent<GUIHoverScale>();
		return button;
	}

	public static void SelectLevel()
	{
		SelectLevel select = Obj("SelectLevel").AddComponent<SelectLevel>();
		// Ten custom styles in this order; GetStyle finds them by name, so the order matters only
		// to code that reads customStyles by index.
		select.mainSkin = Skin("HeadingTextFont", "NormalTextFont", "btnBack", "LevelLock", "star0", "star1", "star2", "star3", "btnRightArrow", "btnLeftArrow");
		select.bgTexture = Tex("bgTexture");
		select.textFont = TextFont();
		select.levelNumberFont = new Font("levelNumberFont");
	}

	public static void LoadingScene()
	{
		Obj("LoadingScript").AddComponent<LoadingScript>();
		GameObject sprite = Obj("LoadingSprite");
		sprite.AddComponent<Renderer>();
		sprite.AddComponent<AnimateLoadingSprite>();
	}

	public static void GamePlayScene()
	{
		GameStart_Script start = Obj("GameStart").AddComponent<GameStart_Script>();
		start.mainSkin = Skin("NormalTextFont", "btnStart");
		start.bgInstructions = Tex("bgInstructions");
		start.textFont = TextFont();
		Timer_Script timer = Obj("Timer", "Timer").AddComponent<Timer_Script>();
		timer.mainSkin = Skin("NormalTextFont", "HeadingTextFont");
		timer.textFont = TextFont();
		timer.bgTimeTexture = Tex("bgTimeTexture");
		PauseController_Script pause = Obj("PauseController").AddComponent<PauseController_Script>();
		pause.mainSkin = Skin("HeadingTextFont", "NormalTextFont", "btnResume", "btnReplay", "btnMenu", "btnPause");
		pause.bgPause = Tex("bgPause");
		GameObject finish = Obj("Finish");
		finish.AddComponent<Collider>();
		finish.AddComponent<GameFinish_Script>().mainSkin = Skin();

		Garage garage = Obj("Garage").AddComponent<Garage>();
		// Each car hangs under its own holder, PlayerCar01 to PlayerCar04, beneath Player; the
		// holders start inactive while the cars themselves are active, so a car runs only once its
		// holder is switched on.
		GameObject player = Obj("Player");
		garage.cars = new GameObject[4];
		Transform[] targets = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// For i = 0 this builds holder PlayerCar01 and car Car01; all four cars start at (500,
			// 2, 100).
			GameObject car = Obj("Car0" + (i + 1), null, Obj("PlayerCar0" + (i + 1), null, player), false);
			car.transform.position = new Vector3(500, 2, 100);
			car.AddComponent<Rigidbody>();
			car.AddComponent<AudioSource>();
			car.AddComponent<Collider>();
			WheelCollider left = Obj("WheelL", null, car).AddComponent<WheelCollider>();
			WheelCollider right = Obj("WheelR", null, car).AddComponent<WheelCollider>();
			// Front wheels sit one unit either side of the car's centre, half a unit down and 1.5
			// forward, and the same two colliders serve both PlayerCar_Script and
			// AntirollCar_Script.
			left.transform.localPosition = new Vector3(-1, -0.5f, 1.5f);
			right.transform.localPosition = new Vector3(1, -0.5f, 1.5f);
			PlayerCar_Script script = car.AddComponent<PlayerCar_Script>();
			script.FrontLeftWheel = left;
			script.FrontRightWheel = right;
			script.GearRatio = new float[] { 4, 2, 1 };
			script.mainSkin = Skin();
			script.bgPackageBarTexture = Tex("bgPackageBarTexture");
			script.packageBarTexture = Tex("packageBarTexture");
			AntirollCar_Script antiroll = car.AddComponent<AntirollCar_Script>();
			antiroll.WheelL = left;
			antiroll.WheelR = right;
			// garage.cars and the camera's targets share the index, so cars[i] and targets[i] are
			// the same car.
			garage.cars[i] = car;
			targets[i] = car.transform;
		}

		GameObject packages = Obj("Packages");
		GameObject[] groups = new GameObject[7];
		// Seven inactive groups of six boxes make 42 boxes, each with its own
		// PackageControl_Script; these and the script on Packages all get the same groups array.
		for (int g = 0; g < 7; g++)
		{
			groups[g] = Obj("PackageGroup" + (g + 1), null, packages, false);
			for (int b = 1; b <= 6; b++)
			{
				GameObject box = Obj("Box" + b, null, groups[g]);
				box.AddComponent<Collider>();
				box.AddComponent<PackageControl_Script>().packages = groups;
			}
		}
		packages.AddComponent<PackageControl_Script>().packages = groups;
		Obj("Terrain").AddComponent<Collider>();

		GameObject rocks = Obj("Rocks");
		GameObject[] hurdles = new GameObject[4];
		for (int h = 0; h < 4; h++)
		{
			// Hurdles are tagged Hurdle and start inactive; RockControl_Script is the only holder
			// of the array.
			hurdles[h] = Obj("Hurdle" + (h + 1), "Hurdle", rocks, false);
			hurdles[h].AddComponent<Collider>();
		}
		rocks.AddComponent<RockControl_Script>().hurdles = hurdles;

		GameObject spots = Obj("Spots");
		GameOverSpotCollection collection = spots.AddComponent<GameOverSpotCollection>();
		collection.startingPositionBackColliders = new GameObject[6];
		collection.finishSpots = new GameObject[6];
		// Index s pairs BackCollider(s+1) with FinishSpot(s+1) across the two arrays; all twelve
		// start inactive, and only the finish spots carry GameOverSpot.
		for (int s = 0; s < 6; s++)
		{
			collection.startingPositionBackColliders[s] = Obj("BackCollider" + (s + 1), null, spots, false);
			collection.startingPositionBackColliders[s].AddComponent<Collider>();
			collection.finishSpots[s] = Obj("FinishSpot" + (s + 1), null, spots, false);
			collection.finishSpots[s].AddComponent<Collider>();
			collection.finishSpots[s].AddComponent<GameOverSpot>();
		}

		GameObject camera = Obj("Main Camera");
		// The camera starts 5 units higher and 10 less in z than the cars' start at (500, 2, 100).
		camera.transform.position = new Vector3(500, 7, 90);
		camera.AddComponent<CameraSmoothFollow_Script>().targetCars = targets;

		GameObject controls = Obj("Controls");
		PCRace race = controls.AddComponent<PCRace>();
		// Each pedal's texture array holds the released image at 0 and the pressed one at 1.
		race.texRace = Pedal("Race", 1080);
		race.texRc = new[] { new Texture2D("RaceReleased"), new Texture2D("RacePressed") };
		PCBrakes brakes = controls.AddComponent<PCBrakes>();
		brakes.texBrake = Pedal("Brakes", 40);
		brakes.texB = new[] { new Texture2D("BrakesReleased"), new Texture2D("BrakesPressed") };
		PCReverse reverse = controls.AddComponent<PCReverse>();
		reverse.texReverse = Pedal("Reverse", 220);
		reverse.texRv = new[] { new Texture2D("ReverseReleased"), new Texture2D("ReversePressed") };
	}

	/// <summary>
	/// A 160-pixel square 40 pixels above the bottom edge; with the object at the origin and a 1280
	/// by 800 screen, Race spans x 1080 to 1240, and show prints its rect as (1080, 600, 160, 160),
	/// since GuiRect gives y as 800 - 40 - 160.
	/// </summary>
	static GUITexture Pedal(string name, float x)
	{
		GUITexture texture = Obj(name).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(x, 40, 160, 160);
		return texture;
	}

	public static void GameOverScene()
	{
		GameOver over = Obj("GameOver").AddComponent<GameOver>();
		over.mainSkin = Skin("HeadingTextFont", "NormalTextFont", "btnMenu", "btnReplay", "btnNext", "btnStar");
		over.textFont = TextFont();
	}
}
