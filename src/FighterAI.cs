/*
 * Drives a FighterController without player input. Once a second a timed roll picks a mood (IDLE,
 * APPROACH or AVOID), and each frame that mood steers walking while separate dice rolls decide
 * jumps, ducks and attacks. The mood string is the only state shared between the timed roll and
 * the per-frame steering. Every action goes through the controller, so its own dead and locked
 * checks still apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class FighterAI : MonoBehaviour {
	public FighterController controller;
	/// <summary>
	/// Clamped to 0..100 in Start; scales both the attack odds and how quickly moods switch toward
	/// or away from APPROACH.
	/// </summary>
	public float aggressiveness;
	private string state = "IDLE";
	/// <summary>
	/// Grows by 4 per mood roll and resets to 0 on any change, so the longer a mood lasts the more
	/// likely it is to end.
	/// </summary>
	private float stateTime = 0;
	private string lastState = "IDLE";
	
	void Start () {
		aggressiveness = Mathf.Clamp (aggressiveness, 0, 100);

		InvokeRepeating ("AIState", 0, 1);
	}
	
	// Update is called once per frame
	void Update () {
		MovementControl ();
		RandomJump ();
		if (!controller.CheckDuck ()) {
			RandomDuck ();
		} else {
			RandomUnDuck ();
		}
		RandomAttack ();
	}
	
	void MovementControl(){
		// Passes -3 when the target is to the right and 3 when it is to the left, so BasicMove
		// aims at a point three units from the target on this fighter's side.
		if (controller.target.transform.position.x > transform.position.x) {
			BasicMove (-3);
		} else {
			BasicMove (3);
		}
	}
	
	void BasicMove (float distance){
		if (state == "APPROACH") {
			// Walk(true) pushes along +x. For example, with the target at 10 and self at 5, 10-3 >
			// 5, so it walks right until within 3 units and then steps back; AVOID mirrors this.
			if (controller.target.transform.position.x + distance > transform.position.x) {
				controller.Walk (true);
			} else {
				controller.Walk (false);
			}
		} else if (state == "AVOID") {
			if (controller.target.transform.position.x + distance > transform.position.x) {
				controller.Walk (false);
			} else {
				controller.Walk (true);
			}
		} else {
			controller.Stop ();
		}
	}
	
	void RandomAttack (){
		float distance = Vector3.Distance (transform.position, controller.target.transform.position);
		float size = Mathf.Abs (transform.localScale.x);

		if(controller.stats.curSkill >= controller.stats.skill){
			controller.Skill ();
		} else if (distance < 3 * size) {
			// The int overload of Random.Range gives 0..99, so with aggressiveness 50 the test is
			// random < 10, a 10% chance each frame.
			float random = Random.Range (0, 100);
			if (random < 20 * (aggressiveness / 100)) {
				controller.HitLeft ();
			}
		} else if (distance < 6 * size) {
			float random = Random.Range (0, 100);
			if (random < 10 * (aggressiveness / 100)) {
				// Picks the upward strike only when the target is more than one unit higher.
				if (controller.target.transform.position.y > transform.position.y + 1) {
					controller.HitUp ();
				} else {
					controller.HitDown ();
				}
			}
		} else if (distance < 10 * size) {
			float random = Random.Range (0, 100);
			if (random < 7 * (aggressiveness / 100)) {
				controller.HitRight ();
			}
		}
	}
	
	void RandomDuck (){
		// Int roll in 0..199, so only a 0 ducks: one chance in 200 per frame. Unduck is 1 in 100
		// and jump is 1 in 500.
		float random = Random.Range (0, 200);
		if (random < 1) {
			controller.Duck ();
		}
	}
	
	void RandomUnDuck(){
		float random = Random.Range (0, 100);
		if (random < 1) {
			controller.UnDuck ();
		}
	}
	
	void RandomJump (){
		float random = Random.Range (0, 500);
		if (random < 1) {
			controller.Jump ();
		}
	}
	
	void AIState (){
		if (state == "IDLE") {
			float random = Random.Range (0, 100);
			// With aggressiveness 50 after two unchanged rolls (stateTime 8) the threshold is 40,
			// so 41 of 100 rolls switch; at stateTime 0 only a roll of 0 does.
			if (random <= (aggressiveness / 10) * stateTime) {
				state = "APPROACH";
			} else if (random <= 10 * stateTime) {
				state = "AVOID";
			}
		} else if (state == "AVOID") {
			float random = Random.Range (0, 100);
			if (random <= (aggressiveness / 10) * stateTime) {
				state = "APPROACH";
			} else if (random <= 10 * stateTime) {
				state = "IDLE";
			}
		} else if (state == "APPROACH") {
			float random = Random.Range (0, 100);
			if (random <= (aggressiveness / 10) * stateTime) {
				state = "IDLE";
			} else if (random <= 10 * stateTime) {
				state = "AVOID";
			}
		}

		// Added before the change check, so an unchanged mood builds up 4 per second while a
		// changed one starts back at 0.
		stateTime += 4;
		if (lastState != state) {
			stateTime = 0;
		}

		lastState = state;
	}
}
