/*
 * Rotates the camera while it is dragged and, restorePosDelay seconds after the last drag, replays
 * a tween from its start.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour {
	float dragSpeed = 0.005f;
	public Transform camera;
	public float restorePosDelay = 3.0f;
	public TweenTransform tween;

	float restoreTimer = 0;

	void OnDrag (Vector2 delta) {
		// Example: a screen width of 1000 gives a divisor of 5, so a 50-pixel drag turns 10
		// degrees.
		Vector2 dragDistance = delta / (Screen.width * dragSpeed);

		camera.rotation = Quaternion.Euler (camera.rotation.eulerAngles + new Vector3 (-dragDistance.y, dragDistance.x, 0));

		restoreTimer = restorePosDelay;
		tween.enabled = false;
	}

	void Update () {
		if (restoreTimer > 0) {
			restoreTimer -= Time.deltaTime;
			if(restoreTimer < 0){
				tween.ResetToBeginning();
				tween.PlayForward();
			}
		}
	}
}
