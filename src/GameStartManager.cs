/*
 * Runs the title screen, paging through three modes: Level Mode, Level Select and Challenge Mode.
 * Start reads saved PlayerPrefs values (sound flag, page, current and last-played level, scores),
 * sets up the panels and calls ModeArranger, which alone decides which widgets each page shows.
 * Arrow handlers change PageNumber, let ModeArranger wrap and lay out the page, then save the
 * page. PlayButtonUp picks the scene from the label text ModeArranger wrote, and the promo panel
 * shows only when the FirstOpenning flag is 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameStartManager : MonoBehaviour {
	public GameObject PlayButton;
	public GameObject RightArrow;
	public GameObject LeftArrow;
	public GameObject NameOfGame;

	GameObject Background;
	GameObject UI;
	public Sprite[]PlayButtonSprites;
	public Text ModeText;
	public Text ModeTextInfo;
	public Text LatestScore;

	public GameObject LevelSelectInfo;
	public GameObject LevelSelectInputGameObject;
	public Text LevelSelectInput;

	int PageNumber;
	public GameObject SoundImage;
	public Sprite[] SoundOnOff;

	GameObject SoundManager;

	public AudioClip ClickSound;

	public GameObject OtherGamesBackground;
	public GameObject OtherGamesImage;
	public Sprite[] OtherGameSprites;
	int OtherGameNumber;
	public GameObject OtherGamesCross;

	/// <summary>
	/// Looked up in Start and used there to show an interstitial once the menu is built.
	/// </summary>
	AdvertManager AdManage;

	void Start () {
			// OtherGames always clears FirstOpenning, so the promo panel shows only once after the
			// flag is set to 1 elsewhere.
			if (PlayerPrefs.GetInt ("FirstOpenning") == 1) {
				OtherGames (true);
			} else {
				OtherGames (false);
			}

		AdManage = FindObjectOfType<AdvertManager> ();
		UI = GameObject.Find ("UI");
		Background = UI.transform.FindChild ("Background").gameObject;
		Background.GetComponent<Image>().color = new Color32(255, 253, 210, 255);
		SoundManager = GameObject.Find ("SoundManager");
		// The saved 0/1 flag indexes the sprite array directly, so SoundOnOff needs two entries; 0
		// means sound on, as the click checks show.
		SoundImage.GetComponent<Image> ().sprite = SoundOnOff[PlayerPrefs.GetInt("SoundOnOff")];
		PageNumber = PlayerPrefs.GetInt ("PageNumber");
		// A saved page of 1 (Level Select) hides the title; ModeArranger below sets the title
		// again for the saved page.
		if (PageNumber == 1) {
			NameOfGame.SetActive (false);
		} else {
			NameOfGame.SetActive (true);
		}
		LevelSelectInfo.SetActive (false);
		LevelSelectInputGameObject.SetActive (false);
		ModeText.text = "Level Mode";
		if (PlayerPrefs.GetInt ("CurrentLevel") != 0) {
			ModeTextInfo.text = "Current Level - " + PlayerPrefs.GetInt("CurrentLevel");
		} else {
			ModeTextInfo.text = "Current Level: " + 1;
		}
		ModeArranger ();
		AdManage.ShowInterstitial ();
	}

	void Update () {
	
	}

	/// <summary>
	/// Swaps to the pressed sprite; PlayButtonUp restores sprite 0 after starting the load.
	/// </summary>
	public void PlayButtonDown(){
		PlayButton.GetComponent<Image> ().sprite = PlayButtonSprites [1];
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			SoundManager.GetComponent<AudioSource> ().PlayOneShot (ClickSound);
		}
	}

	public void PlayButtonUp(){
		// Dispatches on the label ModeArranger set, so these strings must match the ones written
		// there. The Level Select page hides the button, so it has no case.
		switch (ModeText.text) {
		case "Level Mode":
			PlayerPrefs.SetInt ("ChallengeMode", 0);
			if (PlayerPrefs.GetInt ("CurrentLevel") != 0) {
				// Scenes are named "Level" plus the number, e.g. CurrentLevel 4 loads "Level4"; an
				// unset level is stored as 1 first.
				SceneManager.LoadScene ("Level" + PlayerPrefs.GetInt ("CurrentLevel"));
					}else{
						PlayerPrefs.SetInt ("CurrentLevel", 1);
				SceneManager.LoadScene ("Level" + 1.ToString());
					}
			break;
		case "Challenge Mode":
			PlayerPrefs.SetInt ("ChallengeMode", 1);
			SceneManager.LoadScene ("ChallengeLevel");
			break;
		}
		PlayButton.GetComponent<Image> ().sprite = PlayButtonSprites [0];
	}

	public void RightArrowDown(){
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			SoundManager.GetComponent<AudioSource> ().PlayOneShot (ClickSound);
		}
		PageNumber++;
		ModeArranger ();
		// Saved after ModeArranger so the wrapped value is kept, e.g. page 2 plus one is saved as
		// 0.
		PlayerPrefs.SetInt ("PageNumber", PageNumber);
	}

	public void LeftArrowDown(){
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			SoundManager.GetComponent<AudioSource> ().PlayOneShot (ClickSound);
		}
		PageNumber--;
		ModeArranger ();
		PlayerPrefs.SetInt ("PageNumber", PageNumber);
	}

	void ModeArranger(){
		// Wraps the page into 0..2 both ways: 3 becomes 0 and -1 becomes 2. This also catches an
		// out-of-range page loaded in Start.
		if (PageNumber > 2) {
			PageNumber = 0;
		} else if (PageNumber < 0) {
			PageNumber = 2;
		}
		switch (PageNumber) {
		case 0:
			ModeText.text = "Level Mode";
			PlayButton.SetActive (true);
			NameOfGame.SetActive (true); 
			LevelSelectInputGameObject.SetActive (false);
			LevelSelectInfo.SetActive (false);
			LatestScore.gameObject.SetActive (false);
			if (PlayerPrefs.GetInt ("CurrentLevel") != 0) {
				ModeTextInfo.text = "Current Level - " + PlayerPrefs.GetInt ("CurrentLevel");
			} else {
				ModeTextInfo.text = "Current Level - " + 1;
			}
			break;
		case 1:
			ModeText.text = "Level Select";
			NameOfGame.SetActive (false); 
			LatestScore.gameObject.SetActive (false);
			if (PlayerPrefs.GetInt ("CurrentLevel") != 0) {
				ModeTextInfo.text = "Current Level - " + PlayerPrefs.GetInt ("CurrentLevel");
			} else {
				ModeTextInfo.text = "Current Level - " + 1;
			}
			PlayButton.SetActive (false);
			LevelSelectInputGameObject.SetActive (true);
			LevelSelectInfo.SetActive (true);
			// LastLevelPlayed of 0 means unset and is shown as a range of 1 - 1.
			if (PlayerPrefs.GetInt ("LastLevelPlayed") != 0) {
				LevelSelectInfo.GetComponent<Text> ().text = "Please Enter A Level Between The Levels 1 - " + PlayerPrefs.GetInt ("LastLevelPlayed");
			} else {
				LevelSelectInfo.GetComponent<Text> ().text = "Please Enter A Level Between The Levels 1 - 1";
			}
			break;
		case 2:
			ModeText.text = "Challenge Mode";
			NameOfGame.SetActive (true); 
			LatestScore.gameObject.SetActive (true);
			LatestScore.text = " Latest Score - " + PlayerPrefs.GetInt("LatestScore");
			ModeTextInfo.text = "Highest Score - " + PlayerPrefs.GetInt("HighestScore");
			PlayButton.SetActive (true);
			LevelSelectInputGameObject.SetActive (false);
			LevelSelectInfo.SetActive (false);
			break;
		}

	}
	public void LevelSearch(){
		int ParseNum;
		if (int.TryParse (LevelSelectInput.text, out ParseNum)) {
			// Accepts only 1..LastLevelPlayed and only once LastLevelPlayed is set; e.g. with 7
			// stored, "3" sets CurrentLevel 3 and "9" or "0" shows the range hint.
			if (PlayerPrefs.GetInt ("LastLevelPlayed") != 0 && ParseNum <= PlayerPrefs.GetInt ("LastLevelPlayed") && ParseNum > 0) {
				PlayerPrefs.SetInt ("CurrentLevel", ParseNum);
				ModeTextInfo.text = "Current Level - " + PlayerPrefs.GetInt ("CurrentLevel");
				LevelSelectInfo.GetComponent<Text> ().text = "To Play The Current Level Press Play on Level Mode";
			} else {
				if (PlayerPrefs.GetInt ("LastLevelPlayed") != 0) {
					LevelSelectInfo.GetComponent<Text> ().text = "Please Enter A Level Between The Levels 1 - " + PlayerPrefs.GetInt ("LastLevelPlayed");
				} else {
					LevelSelectInfo.GetComponent<Text> ().text = "Please Enter A Level Between The Levels 1 - 1";
				}
				// When LastLevelPlayed is 0, this replaces the range hint just written with the
				// play prompt.
				if(PlayerPrefs.GetInt("LastLevelPlayed") == 0){
					 LevelSelectInfo.GetComponent<Text> ().text = "To Play The Current Level Press Play on Level Mode";
				}
			}
		} else {
			if (PlayerPrefs.GetInt ("LastLevelPlayed") != 0) {
				LevelSelectInfo.GetComponent<Text> ().text = "Please Enter A Level Between The Levels 1 - " + PlayerPrefs.GetInt ("LastLevelPlayed");
			} else {
				LevelSelectInfo.GetComponent<Text> ().text = "Please Enter A Level Between The Levels 1 - 1";
			}
		}
	}

	public void SoundButtonDown(){
		// Sound on (0) turns off silently; sound off (1) turns on and plays the click so the
		// change is heard.
		switch (PlayerPrefs.GetInt ("SoundOnOff")) {
		case 0:
			PlayerPrefs.SetInt ("SoundOnOff", 1);
			break;
		case 1:
			SoundManager.GetComponent<AudioSource> ().PlayOneShot (ClickSound);
			PlayerPrefs.SetInt ("SoundOnOff", 0);
			break;
		}
		SoundImage.GetComponent<Image> ().sprite = SoundOnOff[PlayerPrefs.GetInt("SoundOnOff")];
	}

	void OtherGames(bool OnOff){
		OtherGamesBackground.SetActive (OnOff);
		OtherGamesCross.SetActive (OnOff);
		OtherGamesImage.SetActive (OnOff);
		if (OnOff) {
			// Random.Range with int bounds excludes the upper bound, giving a valid sprite index;
			// the array must not be empty.
			OtherGameNumber = Random.Range (0, OtherGameSprites.Length);
			OtherGamesImage.GetComponent<Image> ().sprite = OtherGameSprites [OtherGameNumber];
		}
		PlayerPrefs.SetInt ("FirstOpenning", 0);
	}

	public void OnOtherGamesImageClick(){
		// Only index 0 has a store link, so clicks on any other picked sprite do nothing.
		switch (OtherGameNumber) {
		case 0:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.othergame");
			break;
		}
	}

	public void OnOtherGamesCross(){
		// Hiding again also rewrites FirstOpenning as 0.
		OtherGames (false);
	}
}
