using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public Transform target;

	void Update () {
		// Follows x and y; the camera keeps its own depth.
		if (target) {
			transform.position = new Vector3 (target.position.x, target.position.y, transform.position.z);
		}
	}
}
