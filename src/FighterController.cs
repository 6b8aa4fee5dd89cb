/*
 * Holds one fighter's movement, facing, jump, duck, stun and attack state, and turns requests from
 * the AI, the joystick or other scripts into physics forces and Animator parameters. Most action
 * methods do nothing while the fighter is dead or locked. Update applies walking force, turns the
 * fighter to face its target, marks death once hit points reach zero and pushes the flags to the
 * Animator every frame. The hitbox and gravity methods only pass through to the limb parts and the
 * body.
 */
using UnityEngine;

public class FighterController : MonoBehaviour {
	public FighterStats stats;
	public Animator anim;
	public Rigidbody2D body;

	public GameObject stunStars;

	public FighterAttackPart hand1;
	public FighterAttackPart hand2;
	public FighterAttackPart foot1;
	public FighterAttackPart foot2;
	public GameObject projectileModel;
	public Transform container;
	
	private GameObject projectile;
	public GameObject target;
	/// <summary>
	/// Holds -1, 0 or 1, set by Walk and Stop; 1 means force along +x whichever way the fighter
	/// faces.
	/// </summary>
	private float direction;
	private bool movementLock;
	/// <summary>
	/// Captured from the body in Start so that StartGravity can restore the scene's own value after
	/// StopGravity.
	/// </summary>
	private float gravity = 1;

	private bool isOnGround;
	private bool justJumped;
	private bool isDown;
	[HideInInspector] public bool isDead;
	[HideInInspector] public bool isLocked;
	private bool isDucking;

	private Vector3 initialSize;

	void Start () {
		anim.SetBool("isReady", true);
		anim.speed = stats.speed / 8;
		gravity = body.gravityScale;
		// x is stored as minus its absolute value, so facing works the same whatever sign the
		// scale had in the scene.
		initialSize = new Vector3 (-Mathf.Abs (transform.localScale.x), transform.localScale.y, transform.localScale.z);
	}
	
	void Update () {
		if (!isDead) {
			if (!isLocked) {
				if (direction != 0 && !movementLock && !isDucking) {
					// Force is added only while horizontal speed is under the speed stat, so
					// walking stops accelerating at about that speed.
					if (Mathf.Abs (body.velocity.x) < stats.speed) {
						body.AddForce (Vector2.right * stats.acceleration * 1000 * direction * Time.deltaTime);
					}
				}
				if (target) {
					if (target.transform.position.x > transform.position.x) {
						// A target to the right gets the negative x scale; a target to the left
						// gets the positive one.
						transform.localScale = new Vector3(initialSize.x, initialSize.y, initialSize.z);
					} else {
						transform.localScale = new Vector3(-initialSize.x, initialSize.y, initialSize.z);
					}
				}
			}
			// Sits inside the !isDead check, so the dead trigger fires only once.
			if (stats.curHp <= 0) {
				isDead = true;
				anim.SetTrigger("dead");
			}
		}
		
		anim.SetBool ("isOnGround", isOnGround);
		// Multiplying by the negated scale turns the world direction into one relative to facing,
		// so the Animator sees forward or backward.
		anim.SetFloat ("direction", direction * -transform.localScale.x);
		anim.SetFloat ("painIndex", stats.pain);
		anim.SetBool ("isDown", isDown);
	}
	
	
	public void Duck(){
		if (!isDead && !isLocked) {
			isDucking = true;
			anim.SetBool ("isDucking", isDucking);
		}
	}
	
	public void UnDuck(){
		if (!isDead && !isLocked) {
			isDucking = false;
			anim.SetBool ("isDucking", isDucking);
		}
	}
	
	public bool CheckDuck(){
		return isDucking;
	}
	
	
	public void Jump(){
		// justJumped blocks a second jump for 0.5 s, and isOnGround stays false until TouchGround
		// is called again.
		if (isOnGround && !justJumped && !isDown && !isDead && !isLocked) {
			anim.SetTrigger ("jump");
			justJumped = true;
			body.AddForce (Vector2.up * stats.jumpForce * 10, ForceMode2D.Impulse);
			isOnGround = false;
			Invoke ("RecoverJump", 0.5f);
		}
	}

	void RecoverJump(){
		justJumped = false;
	}
	
	public void Walk(bool front){
		if (!isDead && !isLocked) {
			if (front) {
				direction = 1;
			} else {
				direction = -1;
			}
		}
	}
	
	/// <summary>
	/// Unlike Walk, this clears direction even when the fighter is dead or locked.
	/// </summary>
	public void Stop(){
		direction = 0;
	}

	public void Skill(){
		// The gauge is emptied here, and the held projectile model stays visible until Throw.
		if (stats.curSkill >= stats.skill) {
			stats.curSkill = 0;
			anim.SetTrigger ("skill");
			projectileModel.SetActive (true);
		}
	}

	public void Throw(){
		projectileModel.SetActive (false);
		// The hidden held model is cloned at its own position and parented to container; the clone
		// is what flies.
		projectile = Instantiate (projectileModel, projectileModel.transform.position, transform.rotation, container) as GameObject;
		projectile.GetComponent<Projectile>().Throw();
	}
	
	public void LockMovement(){
		movementLock = true;
	}
	
	public void UnlockMovement(){
		movementLock = false;
	}
	
	public void TouchGround (){
		isOnGround = true;
	}
	
	public void StopGravity(){
		body.gravityScale = 0;
	}
	
	public void StartGravity(){
		body.gravityScale = gravity;
	}
	
	public void HitUp(){
		if (!isDead && !isLocked) {
			anim.SetTrigger ("hitUp");
		}
	}
	
	public void HitDown(){
		if (!isDead && !isLocked) {
			anim.SetTrigger ("hitDown");
		}
	}
	
	public void HitRight(){
		if (!isDead && !isLocked) {
			anim.SetTrigger ("hitRight");
		}
	}
	
	public void HitLeft(){
		if (!isDead && !isLocked) {
			anim.SetTrigger ("hitLeft");
		}
	}
	
	public void ActivateHand1(float pain){
		hand1.Activate (pain);
	}
	
	public void DeactivateHand1(){
		hand1.Deactivate ();
	}
	
	public void ActivateHand2(float pain){
		hand2.Activate (pain);
	}
	
	public void DeactivateHand2(){
		hand2.Deactivate ();
	}
	
	public void ActivateFoot1(float pain){
		foot1.Activate (pain);
	}
	
	public void DeactivateFoot1(){
		foot1.Deactivate ();
	}
	
	public void ActivateFoot2(float pain){
		foot2.Activate (pain);
	}
	
	public void DeactivateFoot2(){
		foot2.Deactivate ();
	}
	
	public void DeactivateAllAttack(){
		hand1.Deactivate ();
		hand2.Deactivate ();
		foot1.Deactivate ();
		foot2.Deactivate ();
	}
	
	public void SetDown(){
		isDown = true;
	}
	
	public void SetUp(){
		isDown = false;
	}
	
	public void Victory(){
		// Locks without the dead check and without stun stars, so the winner stays still.
		isLocked = true;
		anim.SetTrigger ("victory");
	}
	
	public void Lock(){
		if (!isDead) {
			isLocked = true;
			stunStars.SetActive (true);
			anim.SetBool ("isStunned", true);
		}
	}
	
	public void Unlock(){
		isLocked = false;
		stunStars.SetActive (false);
		// Cancels any pending timed Unlock, so a stun that was ended early is not ended again
		// later.
		CancelInvoke ("Unlock");
		anim.SetBool ("isStunned", false);
	}
}
