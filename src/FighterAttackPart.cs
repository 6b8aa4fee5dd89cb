/*
 * A fighter's limb hitbox. While armed by Activate it lands one hit on the first fighter collider
 * it touches, then disarms itself. The hit damages the foe, knocks it away along x and credits a
 * combo to the fighter that owns this part.
 */
using UnityEngine;

public class FighterAttackPart : MonoBehaviour {
	public FighterStats stats;
	public float damageMultiplier = 1;
	public GameObject self;
	public TrailRenderer trail;
	public float forceMultiplier;

	public GameObject shockwaveModel;
	public GameObject shockwaveContainer;
	
	private bool activated;
	/// <summary>
	/// Set by Activate; multiplies the damage, knockback and shockwave size of the next hit.
	/// </summary>
	private float painIndex = 1;
	
	
	void Start () {
		trail.enabled = false;
	}
	
	void Update () {
	}
	
	public void Activate(float pain){
		activated = true;
		trail.enabled = true;
		painIndex = pain;
	}
	
	public void Deactivate(){
		activated = false;
		trail.enabled = false;
	}
	
	void OnTriggerEnter2D(Collider2D collision) {
		if (activated && collision.gameObject.GetComponentInParent<FighterStats>()) {
			// Credits the combo to the FighterStats above this part, while the damage uses the
			// separate stats field.
			GetComponentInParent<FighterStats>().AddCombo();

			GameObject enemy = collision.gameObject;
			enemy.GetComponentInParent<FighterStats>().TakeDamage(stats.attack * damageMultiplier * painIndex, painIndex);

			// The sign of the x gap gives the push direction: a foe to the right of self is pushed
			// +x, one to the left -x, and one exactly level gets no push.
			float side = enemy.GetComponentInParent<Rigidbody2D>().gameObject.transform.position.x - self.transform.position.x;
			if (side > 0) {
				side = 1;
			} else if (side < 0) {
				side = -1;
			} else {
				side = 0;
			}
			enemy.GetComponentInParent<Rigidbody2D>().AddForce((Vector3.right * side) * (stats.force * forceMultiplier * painIndex), ForceMode2D.Impulse);
			// Cleared so that one swing lands on at most one collider until Activate is called
			// again.
			activated = false;

			if(shockwaveModel){
				GameObject obj = Instantiate (shockwaveModel, transform.position, transform.rotation, shockwaveContainer.transform) as GameObject;
				// For example, force 1, multiplier 1 and pain 1 give 1/10+1 = 1.1.
				obj.GetComponent<ShockWave>().maxSize = stats.force * forceMultiplier * painIndex / 10f + 1;
				obj.GetComponent<ShockWave>().StartEffect();
			}
		}
	}
	
	
}
