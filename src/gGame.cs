/*
 * Runs a level scene. Start reads upgrades and saved progress from PlayerPrefs, instantiates the
 * prefab for the current level, sets sky, fog and lights for it, and applies upgrades to the
 * player car. Win and Lose each end the level once: they save data, show a result screen and pause
 * by setting Time.timeScale to 0. Scene changes save and unpause first. It shares the keys
 * pclevel, pelevel, pscore, pmoney and lvlN with gLevels.
 */
using UnityEngine;
using UnityEngine.UI;

public class gGame : MonoBehaviour 
{ 
	AudioSource _snd;
	public Text txtScore;
	int p_endedLevel;
	public int p_Score;
	int p_ScoreNeed;
	int p_Money;
	int p_currentLevel = 1;
	int p_maxLevel=6;
	public gCarDist cdist;
	int p_Time;
	int p_TimeNeed;
	int p_levelStars;
	bool endlevel;
	public bool m_moveUp=true;
	bool pause = false;

	public GameObject[] level;
	public GameObject player;
	public RCCCarControllerV2 playercar;
	int frameCount=0;
	public float moveUp;
	public float moveDown;
	public GameObject screenGame;
	public GameObject screenPause;
	public GameObject screenWin;
	public GameObject screenLose;
	PedalLeft _m_pl;
	PedalRight _m_pr;
	public float m_lpedal;
	public float m_rpedal;
	public float m_wheel;
	public Material darksky;
	public Material lightsky;
	public Material Clouds;
	public Light dirlight;
	public GameObject projector;
	GameObject fara;
	GameObject faraf;
	upgrade Up;
	public rotateinair[] button;
	void Start ()
	{
		Up=new upgrade();
		// Up is a struct field, so loadUP writes into this stored copy; keys that are missing
		// leave a value at 0.
		Up.loadUP();
		// Keeps the screen on during play.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		fara=GameObject.Find("Fara");
		faraf=GameObject.Find("faraf");
		_snd=GetComponent<AudioSource>();
		// Must come before LoadLevel so that p_currentLevel holds the value saved under "pclevel",
		// and the level-select screen's choice applies.
		LoadPlayerData();
		LoadLevel (p_currentLevel);
		Debug.Log ("Score: " + p_Score.ToString ());
		AddScore (0);
		playercar=FindObjectOfType<RCCCarControllerV2>();
		button=FindObjectsOfType<rotateinair>();
		// Needs playercar and button found above, since it writes to both.
		SetUp();
	}
	
	public void SetUp() {
		// Each up1 level adds 10 to top speed: up1 = 2 gives 60.
		playercar.maxspeed=40+Up.up1*10;
		var spring=playercar.FrontLeftWheelCollider.suspensionSpring;
		// Each up2 level lowers the suspension target by 1/15: up2 = 3 gives 0.7−0.2 = 0.5.
		spring.targetPosition=0.7f-(Up.up2/15f);
		playercar.FrontLeftWheelCollider.suspensionSpring=spring;
		// suspensionSpring is a struct that is read as a copy, so each wheel gets the front-left
		// settings with the new target, assigned back in full.
		spring=playercar.FrontLeftWheelCollider.suspensionSpring;
		spring.targetPosition=0.7f-(Up.up2/15f);
		playercar.FrontRightWheelCollider.suspensionSpring=spring;
		spring=playercar.FrontLeftWheelCollider.suspensionSpring;
		spring.targetPosition=0.7f-(Up.up2/15f);
		playercar.RearLeftWheelCollider.suspensionSpring=spring;
		spring=playercar.FrontLeftWheelCollider.suspensionSpring;
		spring.targetPosition=0.7f-(Up.up2/15f);
		playercar.RearRightWheelCollider.suspensionSpring=spring;
		foreach (rotateinair rotator in button) {
			// Sets the same force on every rotateinair found: up4 = 2 gives 0.6.
			rotator.rotateforce=0.4f+0.1f*Up.up4;
		}
	}
	public struct upgrade
	{
		public int up1;
		public int up2;
		public int up3;
		public int up4;
		
		public void loadUP () {
			if (PlayerPrefs.HasKey("up1")) {
				up1=PlayerPrefs.GetInt("up1");
			}
			if (PlayerPrefs.HasKey("up2")) {
				up2=PlayerPrefs.GetInt("up2");
			}
			if (PlayerPrefs.HasKey("up3")) {
				up3=PlayerPrefs.GetInt("up3");
			}
			if (PlayerPrefs.HasKey("up4")) {
				up4=PlayerPrefs.GetInt("up4",1);
			}
		}
	}
	
	void Update ()
	{
		if (!pause) {
			// Counts only unpaused frames.
			frameCount++;
		}
	}
	
	void SoundUpd() {
		if (frameCount%2==0) {
			_snd.pitch=0.8f;
		}
	}
	
	public void AddScore (int score)
	{
		
		// Start calls AddScore(0) just to show the loaded score in the text.
		p_Score += score;
		if (txtScore!=null) {
			txtScore.text = p_Score.ToString ();
		}
	}
	
	
	void CheckGameRules (int id)
	{
		if (frameCount%30==0) {
		}
	}
	
	
	public int GetLevel() {
		return p_currentLevel;
	}
	
	void PlayerController() {
	}
	
	void LoadLevel (int id) {
		
		
		// Level ids start at 1 and the array at 0, so level 1 uses level[0]; an id past the
		// array's end instantiates nothing.
		id = id - 1;
		if (level.Length>id) {
			GameObject levelObject=Instantiate (level[id]);
			// LightF is looked up by name after the level prefab exists, and SetActive is called
			// on it in both branches.
			projector=GameObject.Find("LightF");
			// Index 6 and above, level 7 onward, gets night settings: dark sky, dark fog and the
			// headlight objects on. Index 5 gets a lighter fog than the other day levels.
			if (id>5) {
				RenderSettings.skybox=darksky;
				RenderSettings.fogDensity=0.013f;
				RenderSettings.fogColor=new Color(0.019607844f,0.019607844f,0.019607844f,1f);
				RenderSettings.ambientLight=new Color(0.28627452f,0.28627452f,0.28627452f,1f);
				projector.SetActive(true);
				Clouds.color=new Color(0.18039216f,0.2627451f,0.27058825f,1f);
				txtScore.color=new Color(1f,1f,1f,1f);
				dirlight.intensity=0.03f;
				dirlight.color=new Color(0f,0f,0f,1f);
				fara.SetActive(true);
				faraf.SetActive(true);
			} else {
				RenderSettings.skybox=lightsky;
				if (id==5) {
					RenderSettings.fogDensity=0.004f;
				} else {
					RenderSettings.fogDensity=0.01f;
				}
				RenderSettings.fogColor=new Color(0.7490196f,0.8784314f,0.9764706f,1f);
				projector.SetActive(false);
				Clouds.color=new Color(0.7137255f,0.7137255f,0.7137255f,1f);
				fara.SetActive(false);
				faraf.SetActive(false);
				dirlight.intensity=1f;
				dirlight.color=new Color(1f,1f,1f,1f);
				RenderSettings.ambientLight=new Color(0.2f,0.2f,0.2f,1f);
			}
			if (levelObject!=null) {
				// SetDist finds "start", "end" and the car by name or type, so it is called only
				// after the level is in the scene.
				cdist.SetDist();
			}
		}
	}
	public void LoadMenu() {
		SavePlayerData();
		// timeScale is global, so unpausing here stops the next scene from starting frozen.
		SetPause(false);
		// The night branch changes the shared Clouds material, so the day color is set back before
		// the scene is left.
		Clouds.color=new Color(0.7137255f,0.7137255f,0.7137255f,1f);
		Application.LoadLevel (0);
	}
	
	public void LoadLevelsMenu() {
		SavePlayerData ();
		SetPause(false);
		Clouds.color=new Color(0.7137255f,0.7137255f,0.7137255f,1f);
		Application.LoadLevel (1);
	}
	
	public void ReloadLevel() {
		SavePlayerData ();
		SetPause(false);
		// Scene 2 is reloaded, and the level shown is read again from the saved "pclevel".
		Application.LoadLevel (2);
	}
	public void Win(){
		if (!endlevel) {
			PlayerPrefs.SetInt("pscore",p_Score);
			//Победа в уровне
			endlevel = true;
			Debug.Log ("Finished level:");
			// p_endedLevel only rises and keeps the highest level finished; gLevels uses it to
			// unlock the next level.
			if (p_currentLevel > p_endedLevel) {
				//Разблокрирование следующего уровня, сохранение прогресса
				p_endedLevel = p_currentLevel;
			}
			Debug.Log (p_currentLevel);
			SetLevelStar (p_levelStars);// Установка звезд
			SavePlayerData ();// Сейвим данные
			screenWin.SetActive(true);
			screenPause.SetActive(false);
			SetPause(true);
			// GameObject.Find only returns active objects, so Gas and Brake must still be active
			// here.
			GameObject.Find("Gas").SetActive(false);
			GameObject.Find("Brake").SetActive(false);
			FindObjectOfType<GBNHZshow>().Show();
		}
	}
	
	public void Lose(){
		if (!endlevel) {
			PlayerPrefs.SetInt("pscore",p_Score);
			//Поражение в уровне
			endlevel = true;
			Debug.Log ("losed level:");
			Debug.Log (p_currentLevel);
			SavePlayerData ();// Сейвим данные
			screenWin.SetActive(false);
			screenPause.SetActive(false);
			screenLose.SetActive(true);
			SetPause(true);
			GameObject.Find("Gas").SetActive(false);
			GameObject.Find("Brake").SetActive(false);
			FindObjectOfType<GBNHZshow>().Show();
		}
	}
	
	public void SetPause (bool state) {
		pause = state;
		// Pausing also saves progress and mutes this object's audio source; unpausing restores
		// volume 0.7.
		if (pause) {
			SavePlayerData();
			Time.timeScale=0;
			_snd.volume=0;
		} else {
			Time.timeScale=1;
			_snd.volume = 0.7f;
			
		}
	}
	
	public bool isPaused () {
		return pause;
	}
	
	/// <summary>
	/// Returns 0 when no star count is saved for the current level.
	/// </summary>
	int GetLevelStar () {
		int res=0;
		string keyname="lvl" + p_currentLevel.ToString();
		if (PlayerPrefs.HasKey(keyname)) {
			res=PlayerPrefs.GetInt(keyname);
		}
		return res;
	}
	
	/// <summary>
	/// Writes only when the key already exists and the new count is higher, so a level with no
	/// saved entry gets nothing stored.
	/// </summary>
	void SetLevelStar (int stars) {
		string keyname="lvl" + p_currentLevel.ToString();
		if (PlayerPrefs.HasKey(keyname)) {
			int saved = PlayerPrefs.GetInt(keyname);
			if (saved<stars) {
				PlayerPrefs.SetInt(keyname,stars);
			}
		}
	}
	
	
	/// <summary>
	/// Keys that are missing keep the field defaults: level 1, and 0 for the rest.
	/// </summary>
	public void LoadPlayerData () {
		if (PlayerPrefs.HasKey("pclevel")) {
			p_currentLevel=PlayerPrefs.GetInt("pclevel");
		}
		if (PlayerPrefs.HasKey("pelevel")) {
			p_endedLevel=PlayerPrefs.GetInt("pelevel");
		}
		if (PlayerPrefs.HasKey("pscore")) {
			p_Score=PlayerPrefs.GetInt("pscore");
		}
		if (PlayerPrefs.HasKey("pmoney")) {
			p_Money=PlayerPrefs.GetInt("pmoney");
		}
   }
	
	public void SavePlayerData() {
		PlayerPrefs.SetInt("pclevel",p_currentLevel);
		PlayerPrefs.SetInt("pelevel",p_endedLevel);
		PlayerPrefs.SetInt("pscore",p_Score);
		PlayerPrefs.SetInt("pmoney",p_Money);
		PlayerPrefs.Save();
	}
}
