/*
 * Shows the enabled or disabled button from the saved "duel" flag; an unset key reads as 0 and so
 * counts as locked.
 */
using UnityEngine;

public class Unlockable : MonoBehaviour {
	public GameObject enabledButton;
	public GameObject disabledButton;
	
	void Start () {
		if (enabledButton) {
			if(PlayerPrefs.GetInt("duel") == 0){
				enabledButton.SetActive (false);
				disabledButton.SetActive (true);
			} else {
				enabledButton.SetActive (true);
				disabledButton.SetActive (false);
			}
		}
	}

	void Update () {

	}

	public void Unlock(){
		// Only saves the flag; the buttons change the next time Start runs.
		PlayerPrefs.SetInt ("duel", 1);
	}
}
