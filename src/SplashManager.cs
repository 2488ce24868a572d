using UnityEngine;

/// <summary>
/// Shows the splash screen for four seconds, then opens the start menu.
/// </summary>
public class SplashManager : MonoBehaviour {

   
	// Use this for initialization
	void Start () {
        GameManager.PLAYER_CASH = PlayerPrefs.GetInt("playerCash");
        //With the help of below method we go different scene after four seconds
        Invoke("startGame", 4.0f);
	}
	//This metho load our different scene.
    void startGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("startMenu");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
