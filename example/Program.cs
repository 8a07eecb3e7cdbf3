using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// One visit: the level select, level N (1 when left out) driven with Gas held to the win,
/// then back to the level select. Progress lasts between runs in PlayerPrefs.txt.
/// </summary>
public static class Program {

	static void Main (string[] args) {
		int n = args.Length > 0 ? int.Parse(args[0]) : 1;
		Host.Load(1);
		PrintButtons();
		Object.FindObjectOfType<gLevels>().LoadGame(n);
		if (!Application.isLoadingLevel) {
			Console.WriteLine("Level " + n + " is locked.");
			return;
		}
		Host.Frame();

		gGame game = Object.FindObjectOfType<gGame>();
		RCCCarControllerV2 car = Object.FindObjectOfType<RCCCarControllerV2>();
		rotateinair turn = Object.FindObjectOfType<rotateinair>();
		PedalRight gas = Object.FindObjectOfType<PedalRight>();
		Console.WriteLine("Level " + game.GetLevel() + " built, " + (RenderSettings.skybox == game.darksky ? "night" : "day")
			+ "; maxspeed " + car.maxspeed + ", spring target " + car.FrontLeftWheelCollider.suspensionSpring.targetPosition
			+ ", rotateforce " + turn.rotateforce);

		Input.mousePosition = new Vector3(gas.ControlRect.x + 10, Screen.height - gas.ControlRect.y - 10, 0);
		Input.mouseButtons[0] = true;
		Collider ground = GameObject.Find("Ground").GetComponent<Collider>();
		GameObject wheels = GameObject.Find("GroundTrigger");
		Rigidbody body = car.GetComponent<Rigidbody>();
		for (int f = 0; !game.screenWin.activeSelf; f++) {
			// The car controller's part: forward while Gas is held.
			if (gas.buttonState == PedalRight.ButtonState.Down || gas.buttonState == PedalRight.ButtonState.Stay) {
				car.transform.position += new Vector3(0, 0, 0.5f);
			}
			// The physics engine's part: a jump over frames 30 to 39, and the coin met.
			if (f == 30) {
				wheels.SendMessage("OnTriggerExit", ground);
			} else if (f < 30 || f >= 40) {
				wheels.SendMessage("OnTriggerStay", ground);
			}
			foreach (gCoin coin in Object.FindObjectsOfType<gCoin>()) {
				if (Math.Abs(coin.transform.position.z - car.transform.position.z) < 0.5f) {
					coin.gameObject.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
					Console.WriteLine("Coin taken, score " + game.txtScore.text);
				}
			}
			Host.Frame();
			if (f == 39) {
				Console.WriteLine("In the air for 10 frames: turn gained " + body.angularVelocity.x);
			}
			if (f % 28 == 6) {
				Console.WriteLine("Progress marker x " + game.cdist.ci.anchoredPosition3D.x);
			}
		}
		Console.WriteLine("Won with score " + game.txtScore.text + "; active: "
			+ string.Join(", ", new[] { game.screenGame, game.screenPause, game.screenWin, game.screenLose }.Where(s => s.activeSelf).Select(s => s.name))
			+ "; Gas " + (GameObject.Find("Gas") != null) + ", Brake " + (GameObject.Find("Brake") != null)
			+ "; saved: current level " + PlayerPrefs.GetInt("pclevel") + ", finished " + PlayerPrefs.GetInt("pelevel"));

		game.LoadLevelsMenu();
		Host.Frame();
		PrintButtons();
	}

	static void PrintButtons () {
		gLevels levels = Object.FindObjectOfType<gLevels>();
		Console.WriteLine("Level select:");
		foreach (GameObject b in levels.btn) {
			Console.WriteLine("  " + b.name + ": " + (b.GetComponent<Image>().sprite == levels.blocked ? "locked" : "open")
				+ ", " + b.transform.FindChild("Image").GetComponent<Image>().sprite.name);
		}
	}
}
