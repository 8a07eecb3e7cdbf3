using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test a job, then the rules the jobs rest on. The scenes are the example's; engine state
/// is static, so each test starts it anew and they run in turn.
/// </summary>
public class JobTests {

	public JobTests () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 1920;
		Screen.height = 1080;
		Input.mouseButtons[0] = false;
		Input.mousePosition = new Vector3(-1, -1, 0);
		Input.touches = new Touch[0];
	}

	static T Find<T> () where T : Object {
		return Object.FindObjectOfType<T>();
	}

	static void Frames (int n) {
		for (int i = 0; i < n; i++) {
			Host.Frame();
		}
	}

	static gGame Game (int level) {
		PlayerPrefs.SetInt("pclevel", level);
		Host.Load(2);
		return Find<gGame>();
	}

	/// <summary>Input position (y from the bottom) at the middle of a control's rect.</summary>
	static Vector2 Middle (Control c) {
		return new Vector2(c.ControlRect.x + c.ControlRect.width / 2, Screen.height - c.ControlRect.y - c.ControlRect.height / 2);
	}

	static void Pointer (Control c, bool pressed, int frames) {
		Vector2 p = Middle(c);
		Input.mousePosition = new Vector3(p.x, p.y, 0);
		Input.mouseButtons[0] = pressed;
		Frames(frames);
	}

	static Sprite StarShown (gLevels levels, int i) {
		return levels.btn[i].transform.FindChild("Image").GetComponent<Image>().sprite;
	}

	[Fact]
	public void LevelSelectShowsLockedPlayableAndFinished () {
		PlayerPrefs.SetInt("pelevel", 3);
		PlayerPrefs.SetInt("lvl1", 3);
		PlayerPrefs.SetInt("lvl2", 1);
		Host.Load(1);
		gLevels levels = Find<gLevels>();
		Assert.Same(levels.star[3], StarShown(levels, 0));
		Assert.Same(levels.star[1], StarShown(levels, 1));
		Assert.Same(levels.star[0], StarShown(levels, 2));
		Assert.Same(levels.star[0], StarShown(levels, 3));
		Assert.NotSame(levels.blocked, levels.btn[3].GetComponent<Image>().sprite);
		Assert.Same(levels.star[4], StarShown(levels, 4));
		Assert.Same(levels.blocked, levels.btn[9].GetComponent<Image>().sprite);
		Assert.False(levels.btn[4].transform.FindChild("Text").gameObject.activeSelf);
	}

	[Fact]
	public void StartingALevelSavesItAndLoadsTheGame () {
		PlayerPrefs.SetInt("pelevel", 1);
		Host.Load(1);
		gLevels levels = Find<gLevels>();
		levels.LoadGame(2);
		Assert.Equal(2, PlayerPrefs.GetInt("pclevel"));
		Assert.True(levels.load.activeSelf);
		Assert.Equal(2, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(2, Find<gGame>().GetLevel());
	}

	[Fact]
	public void LevelSelectBackToMenu () {
		Host.Load(1);
		Find<gLevels>().LoadMenu();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartBuildsTheLevelAtNightWithUpgrades () {
		PlayerPrefs.SetInt("up1", 2);
		PlayerPrefs.SetInt("up2", 3);
		PlayerPrefs.SetInt("up4", 2);
		PlayerPrefs.SetInt("pscore", 300);
		gGame game = Game(7);
		Assert.NotNull(GameObject.Find("start"));
		Assert.Same(game.darksky, RenderSettings.skybox);
		Assert.NotNull(GameObject.Find("Fara"));
		Assert.NotNull(GameObject.Find("faraf"));
		Assert.NotNull(GameObject.Find("LightF"));
		Assert.Equal("300", game.txtScore.text);
		RCCCarControllerV2 car = Find<RCCCarControllerV2>();
		Assert.Equal(60, car.maxspeed);
		foreach (WheelCollider w in new[] { car.FrontLeftWheelCollider, car.FrontRightWheelCollider, car.RearLeftWheelCollider, car.RearRightWheelCollider }) {
			Assert.Equal(0.5f, w.suspensionSpring.targetPosition, 5);
		}
		Assert.All(Object.FindObjectsOfType<rotateinair>(), r => Assert.Equal(0.6f, r.rotateforce, 5));
	}

	[Fact]
	public void CoinScoresOnceAndItsMarkerRisesAndGoes () {
		gGame game = Game(1);
		gCoin coin = Find<gCoin>();
		coin.gameObject.SendMessage("OnTriggerEnter", Find<RCCCarControllerV2>().GetComponent<Collider>());
		Assert.Equal(100, game.p_Score);
		Assert.True(GameObject.Find("SoundCoin").GetComponent<AudioSource>().isPlaying);
		Assert.Null(Find<gCoin>());
		Frames(1);
		Assert.True(Find<gCoinAdder>().transform.position.y > coin.transform.position.y);
		Frames(50);
		Assert.Null(Find<gCoinAdder>());
	}

	[Fact]
	public void ProgressMarkerFollowsTheCarAndTheEndWins () {
		gGame game = Game(1);
		Transform car = Find<RCCCarControllerV2>().transform;
		float end = GameObject.Find("end").transform.position.z;
		car.position = new Vector3(0, 0, end / 2);
		Frames(7);
		Assert.Equal(400f, game.cdist.ci.anchoredPosition3D.x, 3);
		car.position = new Vector3(0, 0, end + 1);
		Frames(7);
		Assert.True(game.screenWin.activeSelf);
	}

	[Fact]
	public void WinSavesProgressAndEndsTheLevel () {
		gGame game = Game(1);
		game.AddScore(70);
		game.Win();
		Assert.Equal(1, PlayerPrefs.GetInt("pelevel"));
		Assert.Equal(70, PlayerPrefs.GetInt("pscore"));
		Assert.True(game.screenWin.activeSelf);
		Assert.True(game.isPaused());
		Assert.Null(GameObject.Find("Gas"));
		Assert.Null(GameObject.Find("Brake"));
		Assert.True(Find<GBNHZshow>().asked);
	}

	[Fact]
	public void LoseEndsTheLevel () {
		gGame game = Game(1);
		game.Lose();
		Assert.True(game.screenLose.activeSelf);
		Assert.False(game.screenWin.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("Gas"));
		Assert.Null(GameObject.Find("Brake"));
		Assert.True(Find<GBNHZshow>().asked);
	}

	[Fact]
	public void PauseAndResume () {
		gGame game = Game(1);
		AudioSource sound = game.GetComponent<AudioSource>();
		game.SetPause(true);
		Assert.True(game.isPaused());
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, sound.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("pclevel"));
		game.SetPause(false);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.7f, sound.volume);
	}

	[Fact]
	public void LeavingALevelUnpausesAndLoadsTheScene () {
		gGame game = Game(7);
		game.SetPause(true);
		game.LoadMenu();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Color(0.7137255f, 0.7137255f, 0.7137255f, 1f), game.Clouds.color);
		Game(7).LoadLevelsMenu();
		Assert.Equal(1, Application.loadedLevel);
		game = Game(3);
		game.AddScore(5);
		game.ReloadLevel();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(5, PlayerPrefs.GetInt("pscore"));
	}

	[Fact]
	public void PedalsAreSquaresFromTheScreenAndFollowThePointer () {
		Game(1);
		PedalRight gas = Find<PedalRight>();
		PedalLeft brake = Find<PedalLeft>();
		Assert.Equal(new Rect(1650, 810, 216, 216), gas.ControlRect);
		Assert.Equal(new Rect(54, 810, 216, 216), brake.ControlRect);
		Pointer(brake, true, 1);
		Assert.Equal(PedalLeft.ButtonState.Down, brake.buttonState);
		Assert.Equal(PedalRight.ButtonState.Up, gas.buttonState);
	}

	[Fact]
	public void TransmissionHoldFlipsMoveUpOnce () {
		Game(1);
		Transmission gear = Find<Transmission>();
		Pointer(gear, false, 6);
		Pointer(gear, true, 9);
		Assert.False(gear.moveUp);
	}

	[Fact]
	public void GasInTheAirLiftsTheNose () {
		PlayerPrefs.SetInt("up4", 2);
		Game(1);
		Pointer(Find<PedalRight>(), true, 1);
		GameObject.Find("GroundTrigger").SendMessage("OnTriggerExit", GameObject.Find("Ground").GetComponent<Collider>());
		Assert.All(Object.FindObjectsOfType<rotateinair>(), r => Assert.False(r.ground));
		Frames(2);
		Assert.Equal(-1.2f, Find<RCCCarControllerV2>().GetComponent<Rigidbody>().angularVelocity.x, 5);
	}

	[Fact]
	public void CameraFollowsTheCarAtXZero () {
		Game(1);
		Find<RCCCarControllerV2>().transform.position = new Vector3(5, 2, 30);
		Frames(1);
		Vector3 cam = GameObject.Find("Camera").transform.position;
		Assert.Equal(new Vector3(0, 2, 30), cam);
	}

	[Fact]
	public void LevelSelectRefusesLockedLevelsAndOddStarValues () {
		PlayerPrefs.SetInt("pelevel", 2);
		PlayerPrefs.SetInt("lvl1", 7);
		Host.Load(1);
		gLevels levels = Find<gLevels>();
		Assert.Equal("none", StarShown(levels, 0).name);
		levels.LoadGame(4);
		Assert.False(Application.isLoadingLevel);
		Assert.False(levels.load.activeSelf);
		Assert.False(PlayerPrefs.HasKey("pclevel"));
	}

	[Fact]
	public void LevelSixIsDayWithThinFogAndLevelsPastTheListBuildNothing () {
		gGame game = Game(6);
		Assert.Same(game.lightsky, RenderSettings.skybox);
		Assert.Equal(0.004f, RenderSettings.fogDensity);
		Assert.Null(GameObject.Find("Fara"));
		Assert.Null(GameObject.Find("LightF"));
		Game(11);
		Assert.Null(GameObject.Find("start"));
		Assert.Null(Find<gCoin>());
	}

	[Fact]
	public void WinActsOnceAndProgressOnlyMovesForward () {
		PlayerPrefs.SetInt("pelevel", 5);
		gGame game = Game(2);
		game.AddScore(40);
		game.Win();
		game.AddScore(10);
		game.Win();
		game.Lose();
		Assert.Equal(5, PlayerPrefs.GetInt("pelevel"));
		Assert.Equal(40, PlayerPrefs.GetInt("pscore"));
		Assert.False(game.screenLose.activeSelf);
	}

	[Fact]
	public void CoinIgnoresWhatIsNotThePlayer () {
		gGame game = Game(1);
		Find<gCoin>().gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Ground").GetComponent<Collider>());
		Assert.Equal(0, game.p_Score);
		Assert.NotNull(Find<gCoin>());
	}

	[Fact]
	public void ControlStatesFromPointerAndTouches () {
		Game(1);
		PedalRight gas = Find<PedalRight>();
		Frames(1);
		Assert.Equal(Control.MouseState.Out, gas.mouseState);
		Assert.Equal(PedalRight.ButtonState.Up, gas.buttonState);
		Pointer(gas, false, 1);
		Assert.Equal(Control.MouseState.Hover, gas.mouseState);
		Pointer(gas, true, 1);
		Assert.Equal(PedalRight.ButtonState.Down, gas.buttonState);
		Frames(1);
		Assert.Equal(PedalRight.ButtonState.Stay, gas.buttonState);
		Input.mousePosition = new Vector3(-1, -1, 0);
		Input.mouseButtons[0] = false;
		Frames(1);
		Assert.Equal(Control.MouseState.Up, gas.mouseState);
		Frames(1);
		Assert.Equal(Control.MouseState.Out, gas.mouseState);

		Input.touches = new[] { new Touch { position = Middle(gas), phase = TouchPhase.Began } };
		Frames(1);
		Assert.Equal(PedalRight.ButtonState.Down, gas.buttonState);
		Input.touches[0].phase = TouchPhase.Moved;
		Frames(1);
		Assert.Equal(PedalRight.ButtonState.Stay, gas.buttonState);
		Input.touches[0].position = new Vector2(10, 10);
		Frames(1);
		Assert.Equal(PedalRight.ButtonState.Up, gas.buttonState);
	}

	[Fact]
	public void TransmissionFlipsAgainOnlyAfterMoreThanFiveFramesOut () {
		Game(1);
		Transmission gear = Find<Transmission>();
		Pointer(gear, false, 6);
		Pointer(gear, true, 3);
		Pointer(gear, false, 2);
		Pointer(gear, true, 3);
		Assert.False(gear.moveUp);
		Pointer(gear, false, 4);
		Pointer(gear, true, 2);
		Assert.True(gear.moveUp);
	}

	[Fact]
	public void PedalsHaveNoRectWhilePaused () {
		gGame game = Game(1);
		game.SetPause(true);
		Frames(1);
		Assert.Equal(new Rect(0, 0, 0, 0), Find<PedalRight>().ControlRect);
		Assert.Equal(new Rect(0, 0, 0, 0), Find<PedalLeft>().ControlRect);
	}

	[Fact]
	public void BrakeDropsTheNoseInTheAirAndNothingTurnsOnTheGround () {
		Game(1);
		Rigidbody body = Find<RCCCarControllerV2>().GetComponent<Rigidbody>();
		GameObject wheels = GameObject.Find("GroundTrigger");
		Pointer(Find<PedalLeft>(), true, 1);
		wheels.SendMessage("OnTriggerStay", GameObject.Find("Ground").GetComponent<Collider>());
		Frames(2);
		Assert.Equal(0, body.angularVelocity.x);
		wheels.SendMessage("OnTriggerStay", Find<gCoin>().GetComponent<Collider>());
		Frames(2);
		Assert.Equal(0, body.angularVelocity.x);
		wheels.SendMessage("OnTriggerExit", GameObject.Find("Ground").GetComponent<Collider>());
		Frames(2);
		Assert.Equal(0.8f, body.angularVelocity.x, 5);
	}
}
