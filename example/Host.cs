using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: builds each scene in code as its scene file would, sends Start once and
/// then FixedUpdate and Update each frame, and builds the next scene after Application.LoadLevel.
/// </summary>
public static class Host {

	static HashSet<GameObject> started = new HashSet<GameObject>();

	public static void Load (int level) {
		Application.LoadLevel(level);
		Build();
	}

	static void Build () {
		Application.isLoadingLevel = false;
		started.Clear();
		if (Application.loadedLevel == 1) {
			BuildLevelSelect();
		} else if (Application.loadedLevel == 2) {
			BuildGame();
		}
		Start();
	}

	/// <summary>Sends Start to each active object that has not had it yet.</summary>
	public static void Start () {
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) {
			if (go.activeInHierarchy && started.Add(go)) {
				go.SendMessage("Start");
			}
		}
	}

	public static void Frame () {
		Start();
		foreach (string message in new[] { "FixedUpdate", "Update" }) {
			foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) {
				if (go.activeInHierarchy) {
					go.SendMessage(message);
				}
			}
		}
		if (Application.isLoadingLevel) {
			Build();
		}
	}

	static T Add<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>An inactive object: a prefab for Instantiate to copy, or a hidden screen.</summary>
	static GameObject Inactive (string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Child (GameObject parent, string name, float z) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.position = new Vector3(0, 0, z);
		return go;
	}

	public static void BuildLevelSelect () {
		gLevels levels = Add<gLevels>("Levels");
		levels.blocked = new Sprite { name = "blocked" };
		levels.star = new Sprite[5];
		for (int i = 0; i < 5; i++) {
			levels.star[i] = new Sprite { name = "star" + i };
		}
		levels.btn = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			GameObject b = levels.btn[i] = new GameObject("Button" + (i + 1));
			b.AddComponent<Image>().sprite = new Sprite { name = "button" };
			Child(b, "Image", 0).AddComponent<Image>().sprite = new Sprite { name = "none" };
			Child(b, "Text", 0).AddComponent<Text>().text = (i + 1).ToString();
		}
		levels.load = new GameObject("load");
		levels.load.SetActive(false);
	}

	public static void BuildGame () {
		GameObject cam = new GameObject("Camera");
		gGame game = cam.AddComponent<gGame>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<gFollower>();
		new GameObject("Fara");
		new GameObject("faraf");
		new GameObject("LightF");
		Add<AudioSource>("SoundCoin");

		PedalRight gas = Add<PedalRight>("Gas");
		gas.ButtonSize = 0.2f;
		gas.OffSet = 0.05f;
		gas.BottomPadding = 0.05f;
		gas.gameObject.AddComponent<rotateinair>();
		PedalLeft brake = Add<PedalLeft>("Brake");
		brake.ButtonSize = 0.2f;
		brake.OffSet = 0.05f;
		brake.BottomPadding = 0.05f;
		brake.gameObject.AddComponent<rotateinair>();
		Transmission gear = Add<Transmission>("Transmission");
		gear.ButtonSize = 0.1f;
		gear.OffSet = 0.3f;
		gear.BottomPadding = 0.05f;

		RCCCarControllerV2 car = Add<RCCCarControllerV2>("Car");
		car.gameObject.tag = "Player";
		car.FrontLeftWheelCollider = car.gameObject.AddComponent<WheelCollider>();
		car.FrontRightWheelCollider = car.gameObject.AddComponent<WheelCollider>();
		car.RearLeftWheelCollider = car.gameObject.AddComponent<WheelCollider>();
		car.RearRightWheelCollider = car.gameObject.AddComponent<WheelCollider>();
		car.gameObject.AddComponent<Rigidbody>();
		car.gameObject.AddComponent<Collider>();
		GameObject wheels = Child(car.gameObject, "GroundTrigger", 0);
		wheels.AddComponent<Collider>();
		wheels.AddComponent<AirOrGround>();
		Add<Collider>("Ground").gameObject.tag = "Ground";

		game.cdist = Add<gCarDist>("CarDist");
		game.cdist.ci = Add<RectTransform>("ci");
		game.txtScore = Add<Text>("Score");
		game.screenGame = new GameObject("ScreenGame");
		game.screenPause = Inactive("ScreenPause");
		game.screenWin = Inactive("ScreenWin");
		game.screenLose = Inactive("ScreenLose");
		game.darksky = new Material { name = "darksky" };
		game.lightsky = new Material { name = "lightsky" };
		game.Clouds = new Material { name = "Clouds" };
		game.dirlight = Add<Light>("Directional Light");
		Add<GBNHZshow>("Ads");

		GameObject coinAdder = Inactive("CoinAdder");
		coinAdder.AddComponent<gCoinAdder>();
		game.level = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			GameObject level = game.level[i] = Inactive("Level" + (i + 1));
			Child(level, "start", 0);
			Child(level, "end", 60 + 10 * i);
			GameObject coin = Child(level, "Coin", 20);
			coin.AddComponent<Collider>();
			coin.AddComponent<gCoin>().coinAdder = coinAdder;
		}
	}
}
