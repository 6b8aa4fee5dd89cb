/*
 * Ring effect that starts at zero scale, grows by enlargeSpeed and fades on each call, and
 * destroys itself on reaching maxSize.
 */
using UnityEngine;

public class ShockWave : MonoBehaviour {
	public SpriteRenderer spriteren;
	public float maxSize = 3;
	public float enlargeSpeed = 0.1f;

	private float fade = 1;
	private float fadeStep;
	
	void Start () {
		transform.localScale = new Vector2 (0, 0);
	}

	public void StartEffect(){
		// maxSize/enlargeSpeed is the number of steps to full size, so alpha reaches about 0 at
		// full size; maxSize 3 and speed 0.1 give 30 steps of 1/30.
		fadeStep = 1f / (maxSize / enlargeSpeed);
		InvokeRepeating ("Effect", 0, 0.01f);
	}

	void Effect(){
		fade -= fadeStep;
		float size = transform.localScale.x;
		if (size < maxSize) {
			transform.localScale = new Vector2 (size + enlargeSpeed, size + enlargeSpeed);
			spriteren.color = new Color(1, 1, 1, fade);
		} else {
			Destroy(gameObject);
		}
	}

	void Update () {
		
	}
}
