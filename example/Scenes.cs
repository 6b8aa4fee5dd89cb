// Stands in for the game's Unity scenes, "Menu" and "Fight": lays out their objects on the Unity
// stand-in with the scripts joined and their fields set as the inspector would. SceneManager
// hands each scene name here; Program and tests/ play what it lays out.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Layout overwrites only the fields of its own scene. After "Fight" loads, unlockable still
/// points at the menu's destroyed object.
/// </summary>
public static class Scenes {
	public static SceneChanger changer;
	public static Unlockable unlockable;
	public static FighterGameManager manager;
	public static JoystickController joystick;
	public static HPBarManager[] bars;
	public static BackManager back;

	public static void Layout (string sceneName) {
		// Both scenes get a scene changer and a fader. Any other scene name lays out just these
		// two objects.
		changer = Child (null, "sceneChanger").AddComponent<SceneChanger> ();
		changer.fader = Child (null, "fader").AddComponent<CanvasGroup> ();
		if (sceneName == "Menu")
			Menu ();
		else if (sceneName == "Fight")
			Fight ();
	}

	static void Menu () {
		unlockable = Child (null, "duel").AddComponent<Unlockable> ();
		unlockable.enabledButton = Child (unlockable.gameObject, "duelEnabled");
		unlockable.disabledButton = Child (unlockable.gameObject, "duelDisabled");
	}

	static void Fight () {
		GameObject effects = Child (null, "effects");
		ShockWave shockwave = Child (effects, "shockwave").AddComponent<ShockWave> ();
		shockwave.spriteren = shockwave.gameObject.AddComponent<SpriteRenderer> ();
		// The player starts at x = -4 and the rival at 4, so they begin 8 apart.
		FighterController player = Fighter ("Hero", -4, shockwave.gameObject, effects);
		FighterController enemy = Fighter ("Rival", 4, shockwave.gameObject, effects);
		// The targets are cross-linked, so each fighter aims at the other.
		player.target = enemy.gameObject;
		enemy.target = player.gameObject;
		FighterAI ai = enemy.gameObject.AddComponent<FighterAI> ();
		ai.controller = enemy;
		ai.aggressiveness = 30;

		GameObject controls = Child (null, "controls");
		// The container is placed at (150, 150), and Program aims Input.mousePosition relative to
		// this transform's position.
		joystick = Child (controls, "joystickContainer", 150, 150).AddComponent<JoystickController> ();
		joystick.joystickContainer = joystick.gameObject;
		joystick.joystick = Child (joystick.gameObject, "joystick");
		joystick.skillButton = Child (controls, "skillButton");
		joystick.fighter = player;
		// The order is player then rival, which is the order Program's Report prints the bars in.
		bars = new[] { Bar (player), Bar (enemy) };

		manager = Child (null, "gameManager").AddComponent<FighterGameManager> ();
		manager.adsManager = manager.gameObject.AddComponent<AdsManager> ();
		manager.adsManager.bannerId = "banner";
		manager.adsManager.interstitialId = "interstitial";
		// Both end panels start hidden. Program's fight loop ends when either becomes active.
		manager.winGame = Hidden (Child (null, "winGame"));
		manager.loseGame = Hidden (Child (null, "loseGame"));
		manager.fighter1 = player;
		manager.fighter2 = enemy;
		manager.controls = controls;
		manager.cam = Child (null, "camera").AddComponent<CameraFollow> ();
		// The camera's z of -10 is kept by CameraFollow, which follows only x and y.
		manager.cam.transform.localPosition = new Vector3 (0, 0, -10);
		back = Child (null, "backManager").AddComponent<BackManager> ();
		back.confirmPanel = Child (back.gameObject, "confirmPanel");
	}

	/// <summary>
	/// Sprites face left: a fighter on the left is flipped to face right.
	/// </summary>
	static FighterController Fighter (string fighterName, float x, GameObject shockwave, GameObject effects) {
		GameObject root = Child (null, fighterName, x, 0);
		// The x scale of -1 also mirrors every child's local x. This is what puts the limbs and
		// the projectile on the rival's side.
		root.transform.localScale = new Vector3 (x < 0 ? -1 : 1, 1, 1);
		FighterStats stats = root.AddComponent<FighterStats> ();
		stats.fighterName = fighterName;
		FighterController controller = root.AddComponent<FighterController> ();
		controller.stats = stats;
		controller.anim = root.AddComponent<Animator> ();
		controller.anim.clips = Clips ();
		controller.body = root.AddComponent<Rigidbody2D> ();
		controller.body.mass = 2;
		controller.body.drag = 2;
		controller.body.gravityScale = 5;
		// The body circle is not a trigger, so it only collides with the triggers of the limbs and
		// shots.
		root.AddComponent<Collider2D> ().radius = 1.5f;
		root.AddComponent<GroundDetector> ().controller = controller;
		FighterSoundManager sounds = stats.soundManager = root.AddComponent<FighterSoundManager> ();
		// The counts are the sizes of the fighter's sound lists. Clips passes indices 0 to 3 as
		// PlayAttackSound's int argument.
		sounds.attackSounds = Sounds (root, 4);
		sounds.vattackSounds = Sounds (root, 2);
		sounds.hitSounds = Sounds (root, 2);
		sounds.vhitSounds = Sounds (root, 1);

		controller.hand1 = Limb (controller, "hand1", shockwave, effects);
		controller.hand2 = Limb (controller, "hand2", shockwave, effects);
		controller.foot1 = Limb (controller, "foot1", shockwave, effects);
		controller.foot2 = Limb (controller, "foot2", shockwave, effects);
		controller.stunStars = Hidden (Child (root, "stunStars", 0, 3));
		// The container is created at root level, so anything placed in it does not inherit the
		// fighter's position or flipped scale.
		controller.container = Child (null, fighterName + "Shots").transform;

		Projectile shot = Child (root, "projectile", -1, 1).AddComponent<Projectile> ();
		shot.thrower = root;
		shot.trail = shot.gameObject.AddComponent<TrailRenderer> ();
		shot.body = shot.gameObject.AddComponent<Rigidbody2D> ();
		shot.body.simulated = false;
		shot.body.gravityScale = 0;
		shot.gameObject.AddComponent<Collider2D> ().isTrigger = true;
		shot.shockwaveModel = shockwave;
		shot.shockwaveContainer = effects.transform;
		// The model is kept inactive so it never moves or triggers. Instantiate carries this
		// inactive flag over to each copy.
		controller.projectileModel = Hidden (shot.gameObject);
		return controller;
	}

	/// <summary>
	/// In front of the body: a swing reaches a body or limb up to about 3 units away.
	/// </summary>
	static FighterAttackPart Limb (FighterController controller, string limbName, GameObject shockwave, GameObject effects) {
		// For the player (at -4, scale -1), local -1.1 lands at world -2.9. The limb's 0.5 radius
		// plus a 1.5 body radius reaches a body centre less than 2 from the limb, so up to 3.1
		// from the attacker. Colliders sharing the attacker's Rigidbody2D are skipped, so a
		// fighter's limbs never hit its own body.
		FighterAttackPart part = Child (controller.gameObject, limbName, -1.1f, 0).AddComponent<FighterAttackPart> ();
		part.stats = controller.stats;
		part.self = controller.gameObject;
		part.trail = part.gameObject.AddComponent<TrailRenderer> ();
		part.forceMultiplier = 3;
		part.shockwaveModel = shockwave;
		part.shockwaveContainer = effects;
		part.gameObject.AddComponent<Collider2D> ().isTrigger = true;
		return part;
	}

	/// <summary>
	/// Each attack locks movement, swings its limb with a sound, then lets go; skill throws.
	/// </summary>
	static Dictionary<string, List<AnimationEvent>> Clips () {
		// Event times are seconds of scaled time from the trigger, divided by Animator.speed. At
		// 60 frames a second, 0.05 fires about the third frame and 0.1 about the sixth.
		var clips = new Dictionary<string, List<AnimationEvent>> ();
		string[] triggers = { "hitLeft", "hitUp", "hitRight", "hitDown" };
		string[] limbs = { "Hand1", "Hand2", "Foot1", "Foot2" };
		// The index pairs each trigger with a limb: hitRight (2) swings Foot1.
		for (int i = 0; i < 4; i++) {
			clips [triggers [i]] = new List<AnimationEvent> {
				Event ("LockMovement", 0.05f), Event ("Activate" + limbs [i], 0.05f), Event ("PlayAttackSound", 0.05f, i),
				Event ("Deactivate" + limbs [i], 0.1f), Event ("UnlockMovement", 0.1f)
			};
		}
		// The skill clip only fires Throw, 0.3 seconds in.
		clips ["skill"] = new List<AnimationEvent> { Event ("Throw", 0.3f) };
		return clips;
	}

	static AnimationEvent Event (string functionName, float time, int index = 0) {
		// The Animator passes intParameter to a method whose first parameter is an int, and
		// floatParameter (here 1) to any other one-parameter method.
		return new AnimationEvent { functionName = functionName, time = time, floatParameter = 1, intParameter = index };
	}

	static List<AudioSource> Sounds (GameObject root, int count) {
		// Select is lazy; ToList is what actually adds the count AudioSources.
		return Enumerable.Range (0, count).Select (i => root.AddComponent<AudioSource> ()).ToList ();
	}

	static HPBarManager Bar (FighterController fighter) {
		HPBarManager bar = Child (null, fighter.gameObject.name + "Bar").AddComponent<HPBarManager> ();
		bar.target = fighter.gameObject;
		bar.greenBar = Child (bar.gameObject, "greenBar");
		bar.yellowBar = Child (bar.gameObject, "yellowBar");
		bar.heroName = Child (bar.gameObject, "heroName").AddComponent<Text> ();
		bar.combo = Child (bar.gameObject, "combo");
		bar.comboNumber = Child (bar.combo, "comboNumber").AddComponent<Text> ();
		return bar;
	}

	/// <summary>
	/// Passing null for parent makes a root object, which a scene load destroys. The position is
	/// local to the parent.
	/// </summary>
	static GameObject Child (GameObject parent, string objectName, float x = 0, float y = 0) {
		GameObject obj = new GameObject (objectName);
		obj.transform.parent = parent?.transform;
		obj.transform.localPosition = new Vector3 (x, y, 0);
		return obj;
	}

	/// <summary>
	/// Returns the same object so the call can wrap Child inline.
	/// </summary>
	static GameObject Hidden (GameObject obj) {
		obj.SetActive (false);
		return obj;
	}
}
