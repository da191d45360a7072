// The scenes and prefabs that the game's scripts load, built in code as the engine would load them from its
// scene files: just the objects, names, tags, GUITextures, fields and scripts that the scripts look up or are
// given. Art, clips and fonts are blank placeholders; a GUITexture's authored pixelInset stands for its image size.
using UnityEngine;

public static class Scenes
{
	/// <summary>Empties the engine, registers the scenes and prefabs, and sets up the ads managers, which survive
	/// scene loads.</summary>
	public static void Start()
	{
		Engine.Reset();
		Engine.AddScene("Loading", Loading);
		for (int i = 1; i <= 10; i++) { int n = i; Engine.AddScene("Level" + n, () => Level(n)); }
		Engine.AddScene("LevelComplete", LevelComplete);
		Engine.AddScene("LevelFails", () => { });
		foreach (string menu in new[] { "Menu", "StartMenu" }) Engine.AddScene(menu, Music);
		for (int i = 1; i <= 5; i++) Engine.AddPrefab("Truck" + i, Truck);
		Engine.AddPrefab("Tank", () => Make("loadedTank"));
		Engine.AddPrefab("ankB", () => Make("loadedTankB"));
		Engine.AddPrefab("Explosion_05", () => Make("explosion"));
		Engine.AddResource("ALLSTAR4_2", new Font());
		GameObject ads = Make("AdsManagers");
		ads.AddComponent<OBMENOAdsManager>();
		ads.AddComponent<MTSAdsManager>();
		Object.DontDestroyOnLoad(ads);
	}

	static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) { go.transform.parent = parent; go.transform.position = parent.position; }
		return go;
	}

	static GameObject Place(string name, float x, float z, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = Make(name, parent, tag);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	static T With<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

	static GUITexture Gui(string name, float width, float height, Transform parent = null)
	{
		GUITexture t = With<GUITexture>(Make(name, parent));
		t.transform.localScale = new Vector3(0, 0, 1);
		t.pixelInset = new Rect(0, 0, width, height);
		return t;
	}

	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }
	static Texture2D Texture(string name) { return new Texture2D { name = name }; }

	static void Loading()
	{
		Loading loading = With<Loading>(Make("LoadingScreen"));
		loading.Frame = Gui("Frame", 1280, 480);
		loading.LoadingGui = Gui("LoadingText", 256, 64);
		loading.BribeviaGui = Gui("Logo", 256, 128);
		loading.TitleGui = Gui("Title", 512, 128);
		loading.blackfade = Gui("blackfade", 1280, 480);
		loading.wheelTexture = Texture("wheel");
		Gui("Loading", 1280, 720);
	}

	/// <summary>The tank starts beside the truck; the walls, col and landminef colliders stand along the way to the
	/// destination.</summary>
	static void Level(int level)
	{
		// The main camera comes first: its Start spawns truck1, which OnCrash looks up in its own Start.
		GameObject camera = Make("Main Camera", null, "MainCamera");
		camera.transform.position = new Vector3(480, 18, -60);
		newsmoothfollow follow = With<newsmoothfollow>(camera);
		follow.ClockGui = Gui("Clock", 128, 64);
		follow.myGUIStyle = new GUIStyle();
		follow.camview1 = new Vector3(5, 16, 45);
		With<steerworking>(camera).wheelTexture = Texture("wheel");
		With<multitouch>(camera);
		Gui("driver", 1280, 720);
		// Level 1 has a help popup, which the camera fades in and out; other levels have none.
		JControlledCar.HelpPop = level == 1 ? Gui("HelpPop", 512, 256) : null;
		Place("TruckPosition", 470, 0);
		Place("CamLookTruck", 470, 10);
		Make("camview1");
		Make("Playerpos");

		GameManager manager = With<GameManager>(Make("GameManager", null, "GameManager"));
		manager.startbtn = Gui("startbtn", 256, 128);
		manager.boxGui = Gui("boxGui", 1024, 256);
		manager.guiSkin = new GUISkin();
		foreach (string name in new[] { "NewPlayareabtns", "popC", "TruckLights", "boundary", "col" }) Make(name);
		GUITexture gear = Gui("Gear", 128, 128);
		gear.transform.position = new Vector3(0.85f, 0.3f, 1);
		With<swipe>(gear.gameObject).gear = gear;
		for (int i = 1; i <= 3; i++)
		{
			With<Collider>(Place("WireWall" + i, 470, 40 * i));
			With<Collider>(Place("bounWallB" + i, 200, 100 + 40 * i));
			With<Collider>(Place("bounWallC" + i, 0, 200 + 40 * i));
			With<Collider>(Place("col" + i, 470 - 100 * i, 50 * i, null, "col"));
			With<Collider>(Place("landminef" + i, 470 - 100 * i, 50 * i + 5));
		}
		With<Animation>(Place("armscar1", 400, 80));
		With<Renderer>(Place("PDirection1", 470, 30));

		GameObject tank = Place("TankA", 480, -30);
		With<JControlledCar>(tank);
		With<OnCollider>(tank);
		With<Collider>(Make("TankBody", tank.transform, level == 6 ? "P2" : "Tank"));
		With<TankProtecture>(Make("TankGuard", tank.transform));
		// The object that smooth, the second camera, follows while the tank is driven.
		GameObject truck2 = Make("truck2");
		With<JControlledCar>(truck2);
		With<Animation>(Place("truckBackAnim", 470, -10));
		With<OnTriger>(Place("TruckTrigger", 470, -12)).Destination = "Truck";
		With<OnTriger>(Place("ObTrigger", 490, -12)).Destination = "Ob";
		OnTriger destination = With<OnTriger>(Place("Destination", 0, 300, null, "Distination"));
		destination.Destination = "DS";
		With<ArrowManager>(Place("Arrow", 470, 0));
		With<Collider>(Make("Ground", null, "Ground"));
		With<Collider>(Make("Road", null, "Road"));

		GameObject pause = Make("PauseScreen");
		With<pausescreen>(pause);
		foreach (string name in new[] { "pauseText", "retry", "home", "mute", "mgames", "close" }) Gui(name, 128, 64, pause.transform);
		pause.SetActive(false);

		BlastAreaH blast = With<BlastAreaH>(Make("BlastArea"));
		blast.b1 = Place("b1", 100, 100); blast.b2 = Place("b2", 120, 100); blast.b3 = Place("b3", 140, 100);
		blast.b4 = Place("b4", 160, 100); blast.b5 = Place("b5", 180, 100);
		blast.blastClip = Clip("blast", 2);
		With<DoorOpen>(Place("GateTrigger", 300, 150));
		foreach (string name in new[] { "gate01", "jeep1", "jeep2" }) With<Animation>(Place(name, 300, 160));
		OnCrash crash = With<OnCrash>(Place("CrashZone", 250, 150));
		crash.messageTo = "truck1";
		crash.MessageWhat = "PlayCrashSound";
		With<OnTriE>(Make("TriggerE"));
		With<ONtriTank2>(Make("TriggerTank2"));
		With<TankSoundM>(Make("TankSound"));
		GUITextMan message = With<GUITextMan>(Make("Message"));
		message.guiText = With<GUIText>(message.gameObject);
		BGOtherH birds = With<BGOtherH>(Make("Birds"));
		birds.a = Clip("birds", 4);
		birds.bgLoop = true;
		Music();
		smooth second = With<smooth>(Make("Camera2"));
		second.player = truck2.transform;
	}

	/// <summary>The music, which the menu scenes and each level hold.</summary>
	static void Music()
	{
		BgSounds music = With<BgSounds>(Make("Music"));
		music.a = Clip("music", 60);
		music.vol = 0.5f;
	}

	/// <summary>The truck: truck1 with its controller and engine sound, and its bed, tagged DTruck, which enters
	/// the destination.</summary>
	static GameObject Truck()
	{
		GameObject root = Make("Truck");
		GameObject truck1 = Make("truck1", root.transform);
		With<JControlledCar>(truck1);
		SoundManager sound = With<SoundManager>(truck1);
		sound.h = Clip("engine", 3);
		With<Collider>(Make("truckBed", truck1.transform, "DTruck"));
		return root;
	}

	static void LevelComplete()
	{
		Make("Main Camera", null, "MainCamera");
		LevelComplete screen = With<LevelComplete>(Make("LevelComplete"));
		screen.backGUi = Gui("background", 1280, 480);
		screen.stuff3 = Gui("menu", 128, 64);
		screen.stuff5 = Gui("next", 128, 64);
		screen.stuff6 = Gui("retry", 128, 64);
		screen.stuff7 = Gui("frame", 1280, 480);
		screen.stuff8 = Gui("share", 128, 64);
		screen.stuff10 = Gui("levelComplete", 512, 128);
		screen.stuff13 = Gui("scorePanel", 512, 256);
		screen.starGui1 = Gui("star1", 96, 96);
		screen.starGui2 = Gui("star2", 96, 96);
		screen.starGui3 = Gui("star3", 96, 96);
		screen.winGui = Gui("allLevelsDone", 512, 128);
		screen.homeGUi = Gui("home", 128, 64);
		// LevelComplete lays out only the buttons it uses, so the rest start off the screen.
		foreach (GUITexture unused in new[] { screen.stuff5, screen.winGui, screen.homeGUi }) unused.transform.position = new Vector3(2, 0, 0);
		screen.guiSkin = new GUISkin();
		screen.a = Clip("complete", 3);
		screen.vol = 1;
		screen.star1Sound = Clip("star", 0.3f);
		screen.star2Sound = Clip("star2", 0.3f);
		screen.star3Sound = Clip("star3", 0.3f);
	}
}
