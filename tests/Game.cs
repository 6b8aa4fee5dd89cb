using Func = System.Func<bool>;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Lays out a scene of example/ and plays it through the Unity stand-in as the program does.
/// </summary>
public static class Game {
	public static FighterController player { get { return Scenes.manager.fighter1; } }
	public static FighterController enemy { get { return Scenes.manager.fighter2; } }

	public static void Load (string sceneName) {
		Time.timeScale = 1;
		Input.keys.Clear ();
		Input.touches = new Touch[0];
		SceneManager.layout = Scenes.Layout;
		SceneManager.LoadScene (sceneName);
		Engine.Step (0);
	}

	/// <summary>
	/// The Fight scene faded in, Random seeded; the computer opponent plays only when given an
	/// aggressiveness.
	/// </summary>
	public static void Fight (bool start = true, float? aggressiveness = null) {
		Load ("Fight");
		Random.InitState (3);
		FighterAI ai = enemy.GetComponent<FighterAI> ();
		ai.enabled = aggressiveness.HasValue;
		ai.aggressiveness = aggressiveness ?? 0;
		Play (0.5f);
		if (start)
			Scenes.manager.StartFight ();
	}

	/// <summary>
	/// Puts the opponent this far to the player's right, both on the ground.
	/// </summary>
	public static void Face (float distance) {
		enemy.transform.position = new Vector3 (player.transform.position.x + distance, 0, 0);
		Play (0.1f);
	}

	/// <summary>
	/// Holds the stick this many pixels off its centre.
	/// </summary>
	public static void Stick (float x, float y) {
		Input.mousePosition = Scenes.joystick.transform.position + new Vector3 (x, y, 0);
		Scenes.joystick.OnPointerDown (new PointerEventData ());
	}

	public static void Play (float seconds) {
		Program.Play (seconds);
	}

	public static void PlayUntil (Func done) {
		for (int frame = 0; frame < 600 && !done (); frame++)
			Engine.Step (Program.Frame);
		Assert.True (done ());
	}
}
