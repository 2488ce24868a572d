/*
 * Keeps one instance: the first to Start claims the static slot and later copies destroy
 * themselves. Each frame it persists across loads while the scene index is below 8, otherwise it
 * is destroyed.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

    public static MusicManager instance;

	// Use this for initialization
	void Start () {
        if(!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Application.loadedLevel < 8)
        {
            DontDestroyOnLoad(this.transform.gameObject);

        }

        else
        {
            Destroy(this.transform.gameObject);
        }
	}
}
