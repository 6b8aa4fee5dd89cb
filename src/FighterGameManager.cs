/*
 * Runs the round. Both fighters start locked with the controls hidden until StartFight. Once
 * either fighter is dead, the survivor gets the victory call and the camera, both are locked
 * again, and after 1.5 s the result screen and ads are shown.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class FighterGameManager : MonoBehaviour {
	public AdsManager adsManager;

	public GameObject winGame;
	public GameObject loseGame;
	
	public FighterController fighter1;
	public FighterController fighter2;

	public GameObject controls;

	public CameraFollow cam;
	
	private bool gameEnd;
	
	void Start () {
		fighter1.isLocked = true;
		fighter2.isLocked = true;
		controls.gameObject.SetActive (false);
	}
	
	void Update () {
		// fighter1 is checked first, and its death shows loseGame, so it is the side whose loss
		// counts as a defeat.
		if (fighter1.isDead) {
			fighter2.Victory ();
			cam.target = fighter2.transform;
			EndFight ();
		} else if (fighter2.isDead) {
			fighter1.Victory ();
			cam.target = fighter1.transform;
			EndFight ();
		}
	}
	
	void EndFight(){
		// Update keeps calling this every frame after a death, so the flag limits the locking,
		// hiding and timer to once.
		if (!gameEnd) {
			gameEnd = true;
			fighter1.isLocked = true;
			fighter2.isLocked = true;
			controls.gameObject.SetActive (false);
			Invoke ("ShowThings", 1.5f);
		}
	}
	
	void ShowThings (){
		if (fighter1.isDead) {
			loseGame.SetActive (true);
		} else {
			winGame.SetActive (true);
		}

		adsManager.ShowBanner ();
		adsManager.ShowInterstitial ();
	}
	
	public void StartFight(){
		fighter1.isLocked = false;
		fighter2.isLocked = false;
		controls.gameObject.SetActive (true);
	}
}
