// The start. Unity would load a scene and call the scripts; here the scene is built in code and
// the stand-in's host runs its frames, driven by typed commands, one a line:
//   click NAME | key escape | wait N | set OBJECT.FIELD VALUE | hit NAME | quit
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

public static class Example {

	/// <summary>
	/// Builds the chosen scene, runs one frame, then repeats: apply the typed line, print the
	/// screen, read the next line. The first pass has an empty line, so it only prints. The loop
	/// ends when a script sets Host.quit (Application.Quit), when input ends, or on "quit".
	/// </summary>
	static void Main (string[] args) {
		if (args.Length > 0 && args[0] == "spin") {
			SpinScene ();
		} else {
			GameScene ();
		}
		// One frame before any command wakes and starts every active behaviour and fills
		// GUI.drawn. Otherwise the first screen would show no GUI, and "click" could not find a
		// GUI button, because Host.Locate only searches what the last OnGUI pass drew.
		Host.Frame ();
		string line = "";
		do {
			// The caught exceptions come from bad input: int.Parse or Convert.ChangeType give
			// FormatException, a missing word gives IndexOutOfRangeException, and an unknown key
			// name makes Enum.Parse throw ArgumentException. Each only prints "? " and the line.
			// Any other exception ends the program.
			try {
				if (line.Trim () != "") {
					Command (line);
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine ("? " + line);
			}
			Console.Write ("--\n" + Host.Show ());
		} while (!Host.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit");
	}

	public static void Command (string line) {
		// A count of 3 leaves every space after the second word in the third one, so "set
		// Title.text Hello world" gives the value "Hello world". RemoveEmptyEntries stops doubled
		// spaces from making empty words.
		string[] words = line.Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		// The object is the part of the second word before any dot, so "set Player.jumpForce 12"
		// looks up "Player". Host.Find prefers an active object when several share the name.
		// "click" does not use this; it passes the whole word to Locate.
		GameObject go = words.Length > 1 ? Host.Find (words[1].Split ('.')[0]) : null;
		switch (words[0]) {
		case "click":
			// Locate returns the centre of the named object's Collider in mouse coordinates, or
			// else of a GUI button with that text drawn in the last frame, or null. Host.Click
			// then spends two frames: pressed, then released.
			Vector3? point = Host.Locate (words[1]);
			if (point == null) {
				Console.WriteLine ("nothing to click called " + words[1]);
			} else {
				Host.Click (point.Value);
			}
			break;
		case "key":
			// The true argument ignores case, so "key escape" matches KeyCode.Escape. The key
			// counts for only the one frame Host.Key runs.
			Host.Key (Enum.Parse<KeyCode> (words[1], true));
			break;
		case "wait":
			// Each frame advances Host.time by Time.deltaTime, which is 1/60 at timeScale 1, so
			// "wait 60" is one second of game time. Zero or a negative count runs no frame.
			for (int i = int.Parse (words[1]); i > 0; i--) {
				Host.Frame ();
			}
			break;
		case "set":
			// Without a dot in the second word, Split('.')[1] throws IndexOutOfRangeException,
			// which Main reports. Host.Set writes the first component on the object that has a
			// public field of that name. It converts the text in the invariant culture, so "0.5"
			// always needs a point.
			if (go == null || !Host.Set (go, words[1].Split ('.')[1], words[2])) {
				Console.WriteLine ("no field " + words[1]);
			}
			// This frame runs whether or not the field was found, so the printed screen shows the
			// scripts' reaction to the new value.
			Host.Frame ();
			break;
		case "hit":
			// Spawned copies are named "Rock(Clone)", so "hit Rock" finds only the inactive prefab
			// and prints this message; "hit Rock(Clone)" reaches a live one. The collision message
			// goes to every behaviour on Player, and then one frame runs.
			if (go == null || !go.activeSelf) {
				Console.WriteLine ("nothing active called " + words[1]);
			} else {
				Host.Collide (Host.Find ("Player"), go);
				Host.Frame ();
			}
			break;
		default:
			Console.WriteLine ("? " + line);
			break;
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to Host.scene, so everything Make returns is
	/// already in the scene. Frame passes visit objects in creation order.
	/// </summary>
	static GameObject Make (string name, float x, float y, float z = 0) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	// A label: a GUIText with its script.
	static T Label<T> (string name, float x, float y) where T : MonoBehaviour, new () {
		GameObject go = Make (name, x, y);
		go.AddComponent<GUIText> ();
		return go.AddComponent<T> ();
	}

	// A button whose collider sits in the world before the camera; it sends once in each state its flags name.
	static void Button (Component on, GameObject target, string method, bool idle, bool inGame, bool lifeLoss, float width = 4) {
		// The collider is centred on the object: width 4 at x 0 covers x -2 to 2, with a height of
		// 0.8. The camera looks along +z, so only x and y decide whether a click hits it.
		on.gameObject.AddComponent<Collider> ().size = new Vector3 (width, 0.8f, 1);
		button b = on.gameObject.AddComponent<button> ();
		b.target = target;
		b.MethodToCall = method;
		b.OnIngameFalse = idle;
		b.OnInGame = inGame;
		b.OnLifeLoss = lifeLoss;
	}

	// An inactive prefab with a moving ObstacleBehaviour.
	static GameObject Obstacle (string name, float speed, int score) {
		GameObject go = Make (name, 0, 0);
		go.AddComponent<Renderer> ();
		ObstacleBehaviour obstacle = go.AddComponent<ObstacleBehaviour> ();
		obstacle.speed = speed;
		obstacle.ScoreValue = score;
		// The prefab is deactivated before any frame runs. Its behaviours are therefore never
		// woken, and SetActive sends no OnDisable. Object.Instantiate copies the inactive state
		// into each clone.
		go.SetActive (false);
		return go;
	}

	static ObstacleSpawner Spawner (string name, GameObject prefab, float y1, float y2, float rate, int max) {
		ObstacleSpawner spawner = Make (name, 0, 0).AddComponent<ObstacleSpawner> ();
		// With minX equal to maxX, every obstacle appears at x 12, and only y varies between y1
		// and y2. The list is given as an empty one, not null.
		spawner.minX = spawner.maxX = 12;
		spawner.minY = y1;
		spawner.maxY = y2;
		spawner.rateSpawn = rate;
		spawner.maxRocks = max;
		spawner.rockPrefab = prefab;
		spawner.rock = new List<GameObject> ();
		return spawner;
	}

	public static void GameScene () {
		// Clearing first also resets time, input scale, sign-in and reported scores, and makes
		// PlayerPrefs reread its file on next use. This lets the scene be built again from a clean
		// engine.
		Host.Clear ();
		Camera camera = MainCamera ();
		camera.backgroundColor = new Color (0.5f, 0.8f, 1);
		Light sun = Make ("Sun", 0, 10).AddComponent<Light> ();
		sun.intensity = 0.16f;
		sun.color = Color.white;
		GameObject sky = Make ("Sky", 0, 3, 20);
		sky.AddComponent<SpriteRenderer> ();
		GameObject flare = Make ("LensFlare", 6, 4, 15);
		flare.AddComponent<Renderer> ();
		GameObject background = Make ("Background", 0, 0, 10);
		background.AddComponent<Renderer> ();
		background.AddComponent<offsetBehaviour> ().speed = 1;
		Make ("Vignette", 0, 0).AddComponent<Vignette> ().vignetteTexture = new Texture2D { name = "vignette" };
		GameObject runOnly = Make ("RunOnly", 0, -3);
		runOnly.AddComponent<Renderer> ();
		runOnly.AddComponent<GeralBehaviourScript> ();

		GameObject player = Make ("Player", -2, -2);
		player.AddComponent<Rigidbody2D> ();
		player.AddComponent<Renderer> ();
		PlayerBehaviour pb = player.AddComponent<PlayerBehaviour> ();
		GameObject mesh = Make ("Mesh", -2, -2);
		mesh.AddComponent<Animator> ();
		anim_controller skins = mesh.AddComponent<anim_controller> ();
		int skin = 0;
		// Every public RuntimeAnimatorController field gets its own controller, named skin1, skin2
		// and so on. The pre-increment makes the first name skin1, and the numbering follows the
		// order GetFields returns the fields in.
		foreach (FieldInfo field in typeof (anim_controller).GetFields ().Where (f => f.FieldType == typeof (RuntimeAnimatorController))) {
			field.SetValue (skins, new RuntimeAnimatorController { name = "skin" + ++skin });
		}
		pb.mesh = mesh.transform;
		pb.jumpForce = 10;
		pb.SpeedRateEditor = 1;
		pb.isLifeEnabled = true;
		pb.isDifEnabled = true;
		pb.maxdiflevel = 5;
		pb.diftime = 10;
		pb.difrate = 0.25f;
		pb.MudarCenario = true;
		pb.numeroJointPos2 = 3;
		pb.skin = new GUISkin ();
		pb._MainCamera = camera.gameObject;
		pb._SunLight = sun.gameObject;
		pb._Sky = sky;
		pb._LensFlare = flare;
		pb._SkyPositionDay = sky.transform.position;
		pb._SkyPositionNoon = new Vector3 (0, -1, 20);
		// The day colour is read from the camera set above, so that assignment must come before
		// this one.
		pb.cameradia = camera.backgroundColor;
		pb.cameranoite = new Color (0.05f, 0.05f, 0.2f);
		pb.camerapordosol = new Color (0.9f, 0.5f, 0.3f);
		pb.lightNoon = new Color (1, 0.7f, 0.5f);

		ScoreController scores = Make ("ScoreController", 0, 0).AddComponent<ScoreController> ();
		scores.PlayGamesActive = true;
		scores.leaderboardID = "board.highscore";
		scores.mostdeathsID = "board.deaths";
		GameObject sounds = Make ("SoundController", 0, 0);
		sounds.AddComponent<AudioSource> ();
		sounds.AddComponent<SoundController> ().sound_over = new AudioClip { name = "sound_over" };
		GameObject music = Make ("Music", 0, 0);
		music.AddComponent<AudioSource> ();
		AudioScript clips = music.AddComponent<AudioScript> ();
		clips.musica1 = new AudioClip { name = "music1" };
		clips.musica2 = new AudioClip { name = "music2" };
		AudioSource menu = Make ("MenuMusic", 0, 0).AddComponent<AudioSource> ();
		menu.clip = new AudioClip { name = "menu" };
		menu.volume = 0.5f;
		menu.gameObject.AddComponent<AudioScript_start> ();

		ObstacleSpawner rocks = Spawner ("RockSpawner", Obstacle ("Rock", -8, 1), -2, -2, 0.9f, 5);
		rocks.OverrideInspectorData = true;
		GameObject life = Obstacle ("Life", -4, 0);
		life.tag = "life";
		life.GetComponent<ObstacleBehaviour> ().isLife = true;
		// Only this prefab gets a Collider2D. A hit on a life therefore carries a collider in
		// Collision2D.collider, while a hit on a rock carries null.
		life.AddComponent<Collider2D> ();
		ObstacleSpawner lives = Spawner ("LifeSpawner", life, 1, 2, 6, 1);
		CloudSpawner clouds = Make ("CloudSpawner", 0, 0).AddComponent<CloudSpawner> ();
		GameObject cloud = Make ("Cloud", 0, 0);
		cloud.AddComponent<Renderer> ();
		CloudBehaviour drift = cloud.AddComponent<CloudBehaviour> ();
		drift.minspeed = -2;
		drift.maxspeed = -1;
		cloud.SetActive (false);
		clouds.ObjectPrefab = cloud;
		clouds.Prefab = new List<GameObject> ();
		clouds.minX = 13;
		clouds.maxX = 14;
		clouds.minY = 2;
		clouds.maxY = 4;
		clouds.minZ = clouds.maxZ = 5;
		clouds.rateSpawn = 3;
		clouds.maxObjects = 4;

		Label<namebahaviour> ("Title", 0.5f, 0.9f);
		Button (Label<TutorialGUIBehaviour> ("Tutorial", 0, 2), player, "StartGame", true, false, false, 8);
		Label<scoreShow> ("Score", 0.1f, 0.9f);
		Label<deathcount> ("DeathCount", 0.5f, 0.1f);
		Label<gameOVerScore> ("GameOverScore", 0.5f, 0.7f);
		Label<highscoreshow> ("HighScore", 0.5f, 0.65f);
		GameOverController phrases = Label<GameOverController> ("GameOver", 0.5f, 0.8f);
		phrases.RandomMIN = 1;
		phrases.RandomMax = 6;
		phrases.frase1 = "Ouch!";
		phrases.frase2 = "So close!";
		phrases.frase3 = "Watch out for the rocks!";
		phrases.frase4 = "Almost there!";
		phrases.frase5 = "Keep running!";
		phrases.specialZero = "Really?";
		phrases.specialHigh = "New record!";
		Label<Credits> ("Credits", 0.5f, 0.3f);
		GUI_playAgain playAgain = Label<GUI_playAgain> ("PlayAgain", 0, -1.5f);
		playAgain.isplayagain = true;
		Button (playAgain, player, "Reset", false, false, true);
		Button (Label<GUI_playAgain> ("Login", 6.5f, -4.2f), scores.gameObject, "SignIn", true, false, true);
		leaderboardscript leaderboard = Label<leaderboardscript> ("Leaderboard", 0, -2.6f);
		Button (leaderboard, scores.gameObject, "ShowLeaderboard", false, false, true);
		Button (Label<achievementsScript> ("Achievements", 0, -3.6f), scores.gameObject, "ShowAchievements", false, false, true);
		GameObject mute = Make ("MuteButton", 7.7f, 4.2f);
		mute.AddComponent<Renderer> ();
		mute.AddComponent<Animator> ();
		Button (mute.transform, player, "Mute", true, true, false, 1);
		GameObject store = Make ("PlayStore", -7.7f, 4.2f);
		store.AddComponent<Renderer> ();
		Button (store.transform, player, "OpenPlaySotre", true, true, false, 1);

		// These references are set before Main runs the first frame. So every one is already in
		// place when the behaviours' Awake and Start first run.
		pb.playagain = playAgain.gameObject;
		pb.leaderboard = leaderboard.gameObject;
		pb.muteButton = mute;
		pb.rockSpawner = rocks.gameObject;
		pb.lifespawner = lives.gameObject;
	}

	public static void SpinScene () {
		Host.Clear ();
		MainCamera ();
		GameObject car = Make ("Car", 0, 0);
		car.AddComponent<Rigidbody> ();
		ColliderButtonSceneController controller = Make ("Controller", 0, 0).AddComponent<ColliderButtonSceneController> ();
		controller.car = car.AddComponent<TorqueSpin> ();
		controller.leftArrow = Arrow ("LeftArrow", -4);
		controller.rightArrow = Arrow ("RightArrow", 4);
	}

	static Camera MainCamera () {
		// The MainCamera tag is what Camera.main looks for. Without it, Locate and every
		// ColliderButton would get a null camera. At z -10 it sits in front of all objects, whose
		// z is 0 or more.
		GameObject go = Make ("Main Camera", 0, 0, -10);
		go.tag = "MainCamera";
		return go.AddComponent<Camera> ();
	}

	/// <summary>
	/// With the camera at the origin, size 5 and aspect 1280/720, the right arrow's centre (4,
	/// -3.5) maps to mouse point (928, 108). That is x = (4/8.89 + 1)/2 × 1280 and y = (-0.7 + 1)/2
	/// × 720.
	/// </summary>
	static ColliderButton Arrow (string name, float x) {
		GameObject go = Make (name, x, -3.5f);
		go.AddComponent<Collider> ().size = new Vector3 (2, 1, 1);
		return go.AddComponent<ColliderButton> ();
	}
}
