/*
 * Configures a hammer as a Weapon subclass: it sets its attack trigger name, its pose in the hand
 * and the shapes of the player's Pre box and Distance sphere when picked, enables the Pre box on
 * attack, and makes its colliders solid again when dropped.
 */
using UnityEngine;

public class HammerWeapon : Weapon {

	// Use this for initialization
	protected override void Init () {
		base.Init();
		SetAnimation ("HammerAttack");
	}

	protected override void PickOption() {
		this.startDuration = 2f;
		this.finishDuration = 1f;

		transform.localPosition = new Vector3 (0.009f, -0.019f, 0.202f);
		transform.localEulerAngles = new Vector3 (0, 0, 0);

		// Without its Rigidbody the hammer follows the hand instead of falling, and trigger
		// colliders keep it from pushing the player.
		Destroy (gameObject.GetComponent<Rigidbody>());
		gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
		gameObject.GetComponent<BoxCollider>().isTrigger = true;

		//distance sphere
		cachedDistanceSphereCollider.center = new Vector3(0, 0.08f, -0.27f);
		cachedDistanceSphereCollider.radius = 0.4f;

		//pre box
		cachedPreBoxCollider.center = new Vector3 (0, 0.84f, 0.36f);
		cachedPreBoxCollider.size = new Vector3 (1f, 1.46f, 1f);
	}

	protected override  void AttackOption() {
		cachedPreBoxCollider.enabled = true;
	}

	protected override void UnpickOption() {
		base.UnpickOption ();
		gameObject.GetComponent<CapsuleCollider>().isTrigger = false;
		gameObject.GetComponent<BoxCollider>().isTrigger = false;
	}

	// Update is called once per frame
	void Update () {
	}
}
