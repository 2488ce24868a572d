/*
 * Drives a mode-selection menu. Four PlayerPrefs ints decide which mode buttons are usable, and
 * ModeScene sets the shared RCC_Settings behaviour and then loads the matching scene. A locked
 * mode is opened through a rewarded video. setPlayerPrefName stores the mode name, and
 * ShowRewardedVideo either plays the ad or shows the no-network panel. On a finished ad,
 * HandleShowResult writes the PlayerPrefs flag and loads the scene with that same name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SceneModeManager : MonoBehaviour
{
	public GameObject noNetwork;
	int DriftMode;
	int FunMode;
	int SimulationMode;
	int ChallengeMode;
	string PlayerPrefsName;
	public GameObject WatchVideo;
	public GameObject[] buttons;
	public GameObject SceneMode;

	private Kaizen kaizenAds;

	/// <summary>
	/// Static so the choice outlives this object and a scene load. setPlayerPrefName must run
	/// before ShowRewardedVideo, because the name is both the scene loaded and the
	/// PlayerPrefs key unlocked after the ad.
	/// </summary>
	public static string SELECTED_SCENE_PREFNAME = string.Empty;
	/// <summary>
	/// Indexes 0 to 3 hold the Drift, Fun, Challenge and Simulation flags in that order and line up
	/// with buttons[0] to buttons[3], so buttons needs at least four entries.
	/// </summary>
	int[] SceneLocks = new int[4];

	void Awake()
	{

		kaizenAds = FindObjectOfType<Kaizen> ();
		DriftMode = PlayerPrefs.GetInt ("DriftMode");
		FunMode = PlayerPrefs.GetInt("FunMode");
		ChallengeMode = PlayerPrefs.GetInt("ChallengeMode");
		SimulationMode = PlayerPrefs.GetInt("SimulationMode");
	}

	void Start(){
		WatchVideo.SetActive (false);
		noNetwork.SetActive (false);
		SceneLocks [0] = DriftMode;
		SceneLocks [1] = FunMode;
		SceneLocks [2] = ChallengeMode;
		SceneLocks [3] = SimulationMode;
		lockUnlock ();
	}
	void lockUnlock(){
		for (int i = 0; i < SceneLocks.Length; i++) {
			int num = SceneLocks [i];
			// Zero disables the button. Any other value enables it and hides the button's first child.
			if (num == 0) {
				Debug.Log ("value of num is now  " + num);
				buttons [i].transform.GetComponent<Button> ().interactable = false;
			} else {
				buttons [i].transform.GetComponent<Button> ().interactable = true;
				buttons [i].transform.GetChild(0).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Writes 1 under the key, then reruns Awake and Start to reread every flag and refresh all
	/// buttons. Start also hides the video and no-network panels again.
	/// </summary>
	public void SceneModeUnlock(string PlayerPrefsName){
		PlayerPrefs.SetInt (PlayerPrefsName, 1);
		Awake ();
		Start ();
	
	}

	public void setPlayerPrefName(string Name){
		SELECTED_SCENE_PREFNAME = Name;
	}

	/// <summary>
	/// Mode numbers are offset from the SceneLocks indexes: Drift is mode 1 but lock index 0. Mode
	/// 0 opens level selection with Custom behaviour, and any value outside 0 to 4 does nothing.
	/// </summary>
	public void ModeScene(int Mode){
		switch (Mode) {
		case 0:
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Custom;
			Application.LoadLevel ("levelSelection");
			break;
		case 1:
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;
			Application.LoadLevel ("DriftMode");
			break;
		case 2:
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Fun;
			Application.LoadLevel ("FunMode");
			break;
		case 3:
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Racing;
			Application.LoadLevel ("ChallengeMode");
			break;
		case 4:
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Simulator;
			Application.LoadLevel ("SimulationMode");
			break;
		}
	} 
	public void watchVideo(){
		WatchVideo.SetActive (true);

	}

	public void HideVideo(){
		WatchVideo.SetActive (false);
	}

	public void ShowRewardedVideo()
	{
		// If no ad is ready, the video prompt gives way to the no-network panel and the
		// Advertisement SDK is initialised again before the next attempt.
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		else{
			Debug.Log("No Internet");
			NetworkError ();
            Advertisement.Initialize("YOUR_GAME_ID");
		}

	}
	/// <summary>
	/// Only a finished ad unlocks and opens the mode. Skipped or failed leaves the mode locked.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			// The same string is both the unlock key and the scene name. For example, "DriftMode"
			// is read in Awake and loaded by ModeScene, so a stored name must fit both uses.
			SceneModeUnlock (SELECTED_SCENE_PREFNAME);
			Application.LoadLevel (SELECTED_SCENE_PREFNAME);

			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	public void NetworkError(){
		WatchVideo.SetActive (false);
		noNetwork.SetActive (true);
	}
}
