/*
 * Implements IWeapon by passing Pick and Unpick to a ScrewRealese, whose overrides set the held
 * local position and a box collider's centre and size; GetAnimation returns its single attack
 * name.
 */
using UnityEngine;

public class ScrewScript : MonoBehaviour, IWeapon{
	Transform cachedTransform;
	ControlWeapon cw;
	string[] animations = new string[]{"Attack1"};

	void Start() {
		cachedTransform = GetComponent<Transform>();
		cw = new ScrewRealese();
	}

	public void Pick() {
		cw.Pick (cachedTransform);
	}

	public void Unpick() {
		cw.Unpick ();
	}

	public string[] GetAnimation() {
		return animations;
	}
}

public class ScrewRealese: ControlWeapon {
	public override void InitTransform () {
		cachedTransformWeapon.localPosition = new Vector3 (0.009f, -0.001f, -0.005f);
		cachedTransformWeapon.localEulerAngles = new Vector3 (0, 0, 0);
	}

	public override void InitBoxTransform () {
		cachedBox.center = new Vector3(0, 0.81f, -0.08f);
		cachedBox.size = new Vector3 (0.9f, 1.64f, 0.68f);
	}
}
