/*
 * Marks the parking destination with a trigger volume that reacts only to colliders carrying the
 * configured Tag. When such a collider enters, it sets the static ParkingManager.isAtDestination
 * flag, shows the parking image, and two seconds later calls LevelComplete, which asks
 * ParkingManager to check the parking and hides the image. When the collider leaves, the flag is
 * cleared and the image is hidden. CameraManagement swaps from the car camera to the destination
 * camera, plays the level-complete sounds, and after one second tells GameManager that the level
 * is complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class DestinationManager : MonoBehaviour {

	GameManager mGameManager;

	Rigidbody playerRigidbody;

	public GameObject ParkingImageObject;
	Image ParkingImage;
	float ImageFillAmountCounter;
	public GameObject carCamra;
	ParkingManager parkingManager;
	public GameObject DestinationCamra;
	public string Tag;
	public GameObject car;

	/// <summary>
	/// Both start hidden here, so only a trigger entry or CameraManagement can show them.
	/// </summary>
	void Awake(){
		ParkingImageObject.SetActive (false);
		DestinationCamra.SetActive (false);

	}
	void Start () {
		mGameManager = FindObjectOfType<GameManager> ();
		parkingManager = FindObjectOfType<ParkingManager> ();
	}

	void gameComplete(){
		mGameManager.levelComplete ();
	}

	void showFireWorks(){
		DestinationCamra.SetActive (true);
		carCamra.SetActive (false);
		mGameManager.playLevelCompleteSounds ();
	}

	void stopTheTruck(){
		playerRigidbody.isKinematic = true;
	}

	
	// Update is called once per frame
	void Update () {
	}

	void ImageFillCounter(){
	
	}
	void OnTriggerEnter(Collider col){


		if (col.gameObject.CompareTag (Tag)) {
			
			Debug.Log ("inside the triggerEnter" + col.gameObject.name );
			ParkingManager.isAtDestination = true;
			ParkingImageObject.SetActive (true);
			Debug.Log ("ho gya me active");
			ParkingImage = ParkingImageObject.GetComponent<Image> ();
			// Invoke finds the method by its name string, so renaming LevelComplete would stop the
			// delayed parking check.
			Invoke ("LevelComplete", 2f);
		} else {
			return;
		}


	}

	public void LevelComplete(){
		parkingManager.checkForParking ();
		ParkingImageObject.SetActive(false);
	}

	public void CameraManagement(){
		showFireWorks ();
		Invoke ("gameComplete", 1);
	}

	void OnTriggerExit(Collider col){
		if (col.gameObject.CompareTag (Tag)) {

			Debug.Log ("inside the triggerEnter" + col.gameObject.name );
			ParkingManager.isAtDestination = false;
			ParkingImageObject.SetActive (false);
			Debug.Log ("Exit from Trigger" + ParkingImage.fillAmount);

		} else {
			return;
		}
	}
}
