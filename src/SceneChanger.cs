/*
 * Fades a full-screen fader between scenes. On start it fades out from opaque. ChangeScene fades
 * in to opaque before loading the named scene, or loads it at once when there is no fader.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneChanger : MonoBehaviour {
	public CanvasGroup fader;
	
	private string savedScene = string.Empty;
	
	void Start () {
		if (fader) {
			// At 0.05 per call from 1, it takes 20 calls to reach 0.
			InvokeRepeating ("SceneFadeOut", 0, 0.01f);
			fader.gameObject.SetActive (true);
			fader.alpha = 1;
		}
	}
	
	void Update () {
	}
	
	public void Exit(){
		Application.Quit ();
	}
	
	public void ChangeScene (string targetScene){
		if (fader) {
			InvokeRepeating ("SceneFadeIn", 0, 0.01f);
			fader.gameObject.SetActive (true);
			fader.alpha = 0;
			// Kept for SceneFadeIn, which loads it once alpha reaches 1.
			savedScene = targetScene;
		} else {
			SceneManager.LoadScene (targetScene);
		}
	}
	
	void SceneFadeIn(){
		fader.alpha += 0.05f;
		if (fader.alpha >= 1) {
			fader.alpha = 1;
			CancelInvoke ("SceneFadeIn");
			SceneManager.LoadScene (savedScene);
		}
	}
	
	void SceneFadeOut(){
		fader.alpha -= 0.05f;
		if (fader.alpha <= 0) {
			fader.alpha = 0;
			fader.gameObject.SetActive (false);
			CancelInvoke ("SceneFadeOut");
		}
	}

}
