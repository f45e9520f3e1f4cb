/*
 * Turns one UI touch into a virtual stick. Pressing shows the knob and background at the touch
 * point, and dragging moves the knob up to maxDist away. GetDirection reports that offset as a
 * vector of length 0 to 1. The touch ID is held from press to release, so other touches are
 * ignored.
 */
using UnityEngine;
using System;

public class Joystick : MonoBehaviour {
	[SerializeField]
	public GameObject joystickImage;
	[SerializeField]
	public GameObject joystickBG;

	public event System.Action OnJoystickTouched;

	const int NO_TOUCH = -1;

	bool isPressed;
	float maxDist;
	float minHeight;
	Vector3 initialPos;

	int touchIndex = NO_TOUCH;
	void Awake () {
		minHeight = GameObject.Find ("UI Root").GetComponent<UIRoot> ().minimumHeight;

		joystickImage.SetActive (false);
		joystickBG.SetActive (false);

		// Example: Screen.height 1080 and minHeight 720 give 1080 / 6 = 180 (integer division)
		// times 0.667, so maxDist is 120 UI units and the background is 90 square.
		maxDist = Screen.height / 6 * (minHeight / Screen.height);
		joystickBG.GetComponent<UITexture>().SetDimensions ((int)(maxDist * 0.75f), (int)(maxDist * 0.75f));
	}

	void OnDrag (Vector2 delta) {
		if (NO_TOUCH != touchIndex && touchIndex != UICamera.currentTouchID)
						return;

		if (isPressed) {
			// Touch pixels minus the screen centre, scaled by minHeight / Screen.height, give UI
			// units; the clamp keeps the knob within maxDist of where the press began.
			joystickImage.transform.localPosition = initialPos - Vector3.ClampMagnitude (initialPos - (new Vector3 (UICamera.currentTouch.pos.x, UICamera.currentTouch.pos.y) 
			              - new Vector3 (Screen.width * 0.5f, Screen.height * 0.5f)) * (minHeight / Screen.height),
			                  maxDist);
		}
	}

	void OnPress (bool value) {

		if (NO_TOUCH != touchIndex && touchIndex != UICamera.currentTouchID)
			return;

		isPressed = value;

		if (isPressed) {
			touchIndex = UICamera.currentTouchID;

			joystickImage.SetActive (true);
			joystickBG.SetActive (true);

			joystickBG.transform.localPosition = joystickImage.transform.localPosition = initialPos = (UICamera.currentTouch.pos 
			          - new Vector2 (Screen.width * 0.5f, Screen.height * 0.5f)) * (minHeight / Screen.height);

			if (OnJoystickTouched != null)
				OnJoystickTouched ();

		} else {
			touchIndex = NO_TOUCH;
			joystickImage.transform.localPosition = initialPos;
		}
	}
	
	public Vector2 GetDirection () {
		if (!isPressed)
			return Vector2.zero;

		// The result points from the knob back to the press point, so dragging up yields a
		// downward vector, which PlayerControl negates.
		return Vector2.ClampMagnitude ((Vector2)initialPos - (Vector2)joystickImage.transform.localPosition, maxDist) / maxDist;
	}

	public void Reset() {
		isPressed = false;
		touchIndex = NO_TOUCH;
		joystickImage.transform.localPosition = initialPos;
	}
}
