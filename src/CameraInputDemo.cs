/*
 * Holds an SWS splineMove paused at the start of its path, and resumes it when the up arrow is
 * pressed while it is stopped. While the tween is not playing, infoText is shown in a box at the
 * right edge of the screen.
 */
using UnityEngine;
using DG.Tweening;

public class CameraInputDemo : MonoBehaviour
{
	private SWS.splineMove myMove;
	public string infoText = "Welcome to this customized input example";

	void Start ()
	{
		myMove = gameObject.GetComponent<SWS.splineMove>();
		// StartMove creates the tween that Update and OnGUI poll, and Pause keeps the object at
		// the start until the key press.
		myMove.StartMove();
		myMove.Pause();
	}

	void Update ()
	{
		if (myMove.tween == null || myMove.tween.IsPlaying())
			return;

		if (Input.GetKeyDown(KeyCode.UpArrow))
			myMove.Resume();
	}

	void OnGUI()
	{
		if (myMove.tween != null && myMove.tween.IsPlaying())
			return;

		GUI.Box(new Rect(Screen.width - 150, Screen.height / 2, 150, 100), string.Empty);
		Rect myRect = new Rect(Screen.width - 130, Screen.height / 2 + 10, 110, 90);
		GUI.Label(myRect, infoText);
	}

    public void ShowInformation(string text)
    {
        infoText = text;
    }
}
