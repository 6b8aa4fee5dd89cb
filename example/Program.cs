// Does the engine's part: plays the scenes of Scenes.cs at 60 frames a second through the Unity
// stand-in, from the menu into one fight, and plays the player as a person would.
using Action = System.Action;
using Console = System.Console;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program {
	public const float Frame = 1 / 60f;

	public static void Main () {
		// A fixed seed makes every Random.Range draw in the run repeat from one run to the next.
		Random.InitState (4);
		SceneManager.layout = Scenes.Layout;
		SceneManager.LoadScene ("Menu");
		// One second (60 frames) on the menu gives its behaviours their Start and Update calls
		// before the scene change.
		Play (1);
		Scenes.changer.ChangeScene ("Fight");
		// Scenes.manager stays null until "Fight" is laid out at the end of a frame. The fight
		// starts only once the fader's GameObject is also inactive.
		while (!Scenes.manager || Scenes.changer.fader.gameObject.activeSelf)
			Engine.Step (Frame);
		Scenes.manager.StartFight ();

		FighterGameManager manager = Scenes.manager;
		JoystickController stick = Scenes.joystick;
		Action[] buttons = { stick.HitLeft, stick.HitUp, stick.HitRight, stick.HitDown };
		bool holding = false;
		// Runs at most 180 seconds, which is 10800 frames, and stops as soon as either end panel
		// shows.
		for (int frame = 0; frame < 180 / Frame && !manager.winGame.activeSelf && !manager.loseGame.activeSelf; frame++) {
			// Walks up to the opponent, then lets go of the stick and fights.
			float gap = manager.fighter2.transform.position.x - manager.fighter1.transform.position.x;
			// The pointer sits 40 units left or right of the stick's centre, on the rival's side.
			Input.mousePosition = stick.transform.position + Vector3.right * (gap > 0 ? 40 : -40);
			// Toggles only on a change: a gap over 3 presses the stick and a closer one lifts it.
			// For example, the starting gap of 8 (from -4 to 4) presses it, and closing to 3 or
			// less releases it.
			if (holding != Mathf.Abs (gap) > 3) {
				holding = !holding;
				if (holding)
					stick.OnPointerDown (new PointerEventData ());
				else
					stick.OnPointerUp (new PointerEventData ());
			}
			// While close, attacks once every 15 frames, cycling Left, Up, Right, Down. Frame 30
			// gives 30 / 15 % 4 = 2, so it calls HitRight.
			if (!holding && frame % 15 == 0)
				buttons [frame / 15 % 4] ();
			if (stick.skillButton.activeSelf)
				stick.Skill ();
			// Reports every 300 frames, that is every 5 seconds, starting at frame 0.
			if (frame % 300 == 0)
				Report (frame * Frame);
			Engine.Step (Frame);
		}

		// Null when neither fighter is dead, as when the 180 seconds run out.
		FighterController winner = manager.fighter1.isDead ? manager.fighter2 : manager.fighter2.isDead ? manager.fighter1 : null;
		Console.WriteLine (manager.winGame.activeSelf ? "win panel shows" : manager.loseGame.activeSelf ? "lose panel shows" : "no panel shows");
		Console.WriteLine ("winner: " + (winner ? winner.stats.fighterName : "none"));
		Console.WriteLine ("banner showing: " + manager.adsManager.banner.isShowing + ", interstitial showing: " + manager.adsManager.interstitial.isShowing);
	}

	public static void Play (float seconds) {
		for (float t = 0; t < seconds; t += Frame)
			Engine.Step (Frame);
	}

	static void Report (float time) {
		// Prints the time right-aligned in five characters with no decimals, so 5 prints as "
		// 5s".
		string line = string.Format ("{0,5:F0}s", time);
		foreach (HPBarManager bar in Scenes.bars) {
			string combo = bar.combo.activeSelf ? bar.comboNumber.text : "-";
			// P0 prints each bar's x scale as a whole percentage, so 0.75 prints as 75 percent.
			line += string.Format ("  {0} hp {1:P0} skill {2:P0} combo {3}", bar.heroName.text, bar.greenBar.transform.localScale.x, bar.yellowBar.transform.localScale.x, combo);
		}
		Console.WriteLine (line);
	}
}
