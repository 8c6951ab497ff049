// The game's scenes in build order, as the Unity project holds them: only the objects that the scripts find or that hold them, blank.
using UnityEngine;
using UnityEngine.UI;

static class Scenes {
	public static void Register() {
		// The order here sets the build indexes, menu 0 to flick 3, that
		// Application.LoadLevel(int) selects through Engine.Load.
		Engine.scenes.Add(("menu", Menu));
		Engine.scenes.Add(("gameplay", Gameplay));
		Engine.scenes.Add(("practice", Practice));
		Engine.scenes.Add(("flick", Flick));
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so whatever is put here is in
	/// the scene being built.
	/// </summary>
	static GameObject Put(string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// size holds full edge lengths about the centre, so Ground spans y from -1.3 to -1.1.
	/// </summary>
	static GameObject Trigger(string name, Vector3 at, Vector3 size) {
		GameObject o = Put(name, at.x, at.y, at.z);
		Collider c = o.AddComponent<Collider>();
		c.isTrigger = true;
		c.size = size;
		return o;
	}

	/// <summary>
	/// Not kinematic, so each frame's physics step pulls it down by gravity; its box is 0.24 on
	/// each side.
	/// </summary>
	static GameObject Ball(string name, float x, float y, float z) {
		GameObject o = Put(name, x, y, z);
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>().size = new Vector3(0.24f, 0.24f, 0.24f);
		return o;
	}

	// balls fall through the ground and stop in the floor below it
	static void Ground() {
		Trigger("Ground", new Vector3(0, -1.2f, 0), new Vector3(1000, 0.2f, 1000)).AddComponent<touchGround>();
		// The floor's box runs from y -11.4 to -1.4, just below the ground's bottom at -1.3, so a
		// falling ball enters the ground first.
		Trigger("Floor", new Vector3(0, -6.4f, 0), new Vector3(1000, 10, 1000)).AddComponent<stopBall>();
	}

	static void Menu() {
		Put("Main Camera", 0, 0, 0).AddComponent<Camera>();
		// Engine.Load calls Start only after the scene is built, so fields set here are in place
		// when Start runs.
		Put("firstGame", 0, 0, 2).AddComponent<firstGame>()._soundClick = Clip("_soundClick");
		Put("ButtonSound_0", -0.3f, 0.2f, 2);
		Put("ButtonSound_1", -0.3f, 0.4f, 2);
		Put("ButtonMusic_0", 0.3f, 0.2f, 2);
		Put("ButtonMusic_1", 0.3f, 0.4f, 2);
	}

	static void Gameplay() {
		Put("Main Camera", 0, 0, 0).AddComponent<Camera>();
		gameEngine2 game = Put("gameEngine2", 0, 0, 2).AddComponent<gameEngine2>();
		game._soundTimeout = Clip("_soundTimeout");
		game._soundClick = Clip("_soundClick");
		game._musicSound = Clip("_musicSound");
		game._prefab = Put("balls", 0, 0, 0);
		for (int i = 1; i <= 4; i++) {
			// Balls sit at x -0.6, -0.2, 0.2 and 0.6; each is placed before being parented, so
			// setting the parent does not move it.
			Ball("ball_" + i, 0.4f * i - 1, 0, 0).transform.parent = game._prefab.transform;
		}
		// Destroy takes the holder and its balls out of Engine.objects, but _prefab still refers
		// to them for cloning.
		Object.Destroy(game._prefab); // a prefab: kept out of the scene
		Put("ballPosition", 0, 0, 4);
		Ground();
		Trigger("Basket", new Vector3(0, 5.6f, 13), new Vector3(1, 1.5f, 1)).AddComponent<basketCount>();
		Trigger("Board", new Vector3(0, 7, 14.5f), new Vector3(2, 6, 0.5f)).AddComponent<touchG>()._bounceSound = Clip("_bounceSound");
		Put("PowerBar", -0.5f, -0.8f, 2).AddComponent<Scrollbar>();
		Put("Handle", -0.5f, -0.8f, 2).AddComponent<Image>();
		string[] texts = { "TimeText", "AwayScoreText", "LevelScoreText", "HomeScoreText", "BonusText",
			"PStatusText", "PSBallShootText1", "PSBallShootText2", "PSBallPercentText" };
		for (int i = 0; i < texts.Length; i++) {
			Put(texts[i], -0.8f + 0.2f * i, 1.2f, 3).AddComponent<Text>();
		}
		for (int i = 1; i <= 8; i++) {
			Put("stars_" + i, -0.9f + 0.2f * i, 1, 3).AddComponent<Image>();
		}
		Put("PauseButton", 0.8f, 0.6f, 2);
		Put("PlayButton", 0.8f, 0.4f, 2);
		Put("ButtonPlay", 0, -0.2f, 2).AddComponent<Button>();
		// Only the RectTransform keeps this local position; the object's world position stays (0,
		// 0, 2).
		Put("PanelObject", 0, 0, 2).AddComponent<RectTransform>().localPosition = new Vector3(7, -2.45f, -1.91f);
	}

	static void Practice() {
		Put("Main Camera", 0, 0, 0).AddComponent<Camera>();
		Ball("ball_1", 0, 0, 4);
		Ground();
		Put("TimeText", 0, 1, 2).AddComponent<Text>();
	}

	static void Flick() {
		Put("Main Camera", 0, 0, 0).AddComponent<Camera>();
		flick game = Put("flick", 0, 0, 2).AddComponent<flick>();
		game._ball = Ball("ball", 0, -0.5f, 3);
		game._ballPosition = Put("ballPosition", 0, -0.5f, 3);
		game._pin = Put("pin", 0, 0, 0);
		Object.Destroy(game._pin); // a prefab: kept out of the scene
		game._pinPosition = Put("pinPosition", 0, -0.5f, 20);
	}
}
