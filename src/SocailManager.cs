using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu actions: links, scene loading, the stored player name and quitting.
/// </summary>
public class SocailManager : MonoBehaviour {

  
	// Use this for initialization
	void Start () {
        // Resets time scale so the menu runs even if a level was left paused.
        Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    //In below method we open our social media links
    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }

    //In below method we take the level name we want to go and load it
    public void gotoLevel(string levelName)
    {
        Application.LoadLevel(levelName);
    }

    //In below Method we store an empty player name in the prefs
    public void getUserName()
    {
        // Saves an empty string, clearing any stored player name.
        PlayerPrefs.SetString("playerName", string.Empty);
    }

    public void quitGame()
    {
        Application.Quit();
    }
}
