/*
 * Thrown skill projectile. Throw makes it simulated and fires it along the thrower's facing, and
 * it destroys itself after 3 s or on its first hit on another fighter. That hit credits the
 * thrower's combo, deals a fixed attack value, knocks the target away, spawns a shockwave and
 * stuns the target for lockTime seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Projectile : MonoBehaviour {
	public TrailRenderer trail;
	public Rigidbody2D body;
	public GameObject thrower;
	public float throwPower = 5f;
	public float attack = 100;
	public float force = 3;
	public bool activated;
	public float painIndex = 1;
	public float lockTime = 3;

	public GameObject shockwaveModel;
	public Transform shockwaveContainer;

	void Start () {
		
	}

	public void Activate(){
		gameObject.SetActive (true);
		activated = true;
		trail.enabled = true;
	}
	
	public void Deactivate(){
		activated = false;
		trail.enabled = false;
	}
	
	private void SelfDestruct(){
		Destroy (this.gameObject);
	}

	public void Throw (){
		Activate ();
		body.simulated = true;
		// The thrower's x scale is negative when facing right, so negating it aims the push toward
		// the side it faces.
		body.AddForce (thrower.transform.right * -thrower.transform.localScale.x * throwPower, ForceMode2D.Impulse);
		Invoke ("SelfDestruct", 3);
	}

	void OnTriggerEnter2D(Collider2D collision) {
		// The thrower's own colliders are skipped by comparing the hit fighter's stats object with
		// thrower.
		if (activated && collision.gameObject.GetComponentInParent<FighterStats>() && collision.gameObject.GetComponentInParent<FighterStats>().gameObject != thrower) {
			thrower.GetComponent<FighterStats>().AddCombo();

			GameObject enemy = collision.gameObject;
			enemy.GetComponentInParent<FighterStats>().TakeDamage(attack, painIndex);

			float side = enemy.GetComponentInParent<Rigidbody2D>().gameObject.transform.position.x - transform.position.x;
			if (side > 0) {
				side = 1;
			} else if (side < 0) {
				side = -1;
			} else {
				side = 0;
			}
			enemy.GetComponentInParent<Rigidbody2D>().AddForce((Vector3.right * side) * force, ForceMode2D.Impulse);
			activated = false;

			if(shockwaveModel){
				GameObject obj = Instantiate (shockwaveModel, transform.position, transform.rotation, shockwaveContainer.transform) as GameObject;
				// The default force 3 and pain 1 give 1.3.
				obj.GetComponent<ShockWave>().maxSize = force * painIndex / 10f + 1;
				obj.GetComponent<ShockWave>().StartEffect();
			}

			collision.gameObject.GetComponentInParent<FighterController>().Lock();
			// Cancelling first restarts the stun timer, so each new hit gives a full lockTime from
			// now.
			collision.gameObject.GetComponentInParent<FighterController>().CancelInvoke("Unlock");
			collision.gameObject.GetComponentInParent<FighterController>().Invoke("Unlock", lockTime);
			
			// The pending timed destroy is dropped because the object is destroyed now.
			CancelInvoke ("SelfDestruct");
			SelfDestruct ();
		}
	}
}
