/*
 * Tells the linked controller the fighter is grounded on any 2D collision that enters this object.
 */
using UnityEngine;

public class GroundDetector : MonoBehaviour {

	public FighterController controller;
	void OnCollisionEnter2D(Collision2D collision) {
		controller.TouchGround ();
	}
}
