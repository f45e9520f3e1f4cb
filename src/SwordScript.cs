/*
 * Implements IWeapon by passing Pick and Unpick to a SwordRealese, which sets the held local
 * position; GetAnimation returns three attack names.
 */
using UnityEngine;

public class SwordScript : MonoBehaviour, IWeapon {
	Transform cachedTransform;
	ControlWeapon cw;
	string[] animations = new string[]{"Attack1", "Attack2", "Attack3"};

	void Start() {
		cachedTransform = GetComponent<Transform>();
		cw = new SwordRealese();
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

public class SwordRealese: ControlWeapon {
	public override void InitTransform () {
		cachedTransformWeapon.localPosition = new Vector3 (0.009f, -0.001f, -0.043f);
		cachedTransformWeapon.localEulerAngles = new Vector3 (0, 0, 0);
	}

	/// <summary>
	/// Empty, so no box centre or size is set for the sword.
	/// </summary>
	public override void InitBoxTransform () {
	}
}
