/*
 * Level-select screen. Start marks each level button as locked, next to play, or showing its
 * earned stars, using "pelevel" and the "lvlN" keys. LoadGame saves the chosen level as "pclevel"
 * and opens scene 2, where gGame reads it back.
 */
using UnityEngine;
using UnityEngine.UI;
	
public class gLevels : MonoBehaviour 
{
	int p_endedLevel;
	public int p_Score;
	int p_Money;
	int p_currentLevel=1;
	int p_maxLevel=10;
	public Sprite blocked;
	public Sprite[] star;
	public GameObject[] btn;
	public GameObject load;
	bool oneshot;
	// Use this for initialization
	void Start () 
	{
		LoadPlayerData();
		Debug.Log("Ended levels: ");
		Debug.Log(p_endedLevel);
		// btn needs at least p_maxLevel entries.
		UpdateStars(p_maxLevel);
	}
	
	void Update () 
	{
		// GetInt returns 0 if "pscore" is absent.
		p_Score=PlayerPrefs.GetInt("pscore");
	}
	 
	void UpdateStars (int n) {
		for (int i=0; i<n; i++) {
			// Button i stands for level i+1. With p_endedLevel 2, buttons 0–2 are open, button 2
			// is marked next to play with star[0], and buttons 3 and up are locked with star[4].
			if ((i>p_endedLevel) || i+1>p_maxLevel) {
				btn[i].transform.FindChild("Image").GetComponent<Image>().sprite=star[4];
				btn[i].transform.FindChild("Text").gameObject.SetActive(false);
				btn[i].GetComponent<Image>().sprite=blocked;
			} else {
				if (i==p_endedLevel) {
					btn[i].transform.FindChild("Image").GetComponent<Image>().sprite=star[0];
				} else {
					int stars=0;
					string keyname="lvl" + (i+1).ToString();
					if (PlayerPrefs.HasKey(keyname)) {
						stars=PlayerPrefs.GetInt(keyname);
					}
					// A saved count outside 0..3 leaves the button's sprite as it was.
					if (stars>=0 && stars<4) {
						btn[i].transform.FindChild("Image").GetComponent<Image>().sprite=star[stars];
					}
				}
			}
		}
	}
	
	public void LoadGame(int id){
		// Allows any finished level or the one after it: p_endedLevel 2 allows ids 1 to 3.
		if ((id<=p_endedLevel+1) && id<=p_maxLevel) {
			p_currentLevel = id;
			SavePlayerData ();
			// The loading object is shown before the scene switch starts.
			load.SetActive(true);
			Application.LoadLevel (2);
			
		}
	}
	
	public void LoadMenu() {
		Application.LoadLevel (0);
	}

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
