/*
 * Configures a sword as a Weapon subclass in the same way as the hammer, but only a BoxCollider is
 * made a trigger, and the distance sphere sits higher with a radius of 0.5.
 */
using UnityEngine;

public class SwordWeapon : Weapon {
	
	// Use this for initialization
	protected override void Init () {
		base.Init();
		SetAnimation ("SwordAttack");
	}
		
	protected override void PickOption() {
		this.startDuration = 2f;
		this.finishDuration = 1f;
		
		transform.localPosition = new Vector3 (0.009f, -0.001f, -0.043f);
		transform.localEulerAngles = new Vector3 (0, 0, 0);
		
		Destroy (gameObject.GetComponent<Rigidbody>());
		gameObject.GetComponent<BoxCollider>().isTrigger = true;
		
		cachedPreBoxCollider.center = new Vector3 (0, 0.84f, 0.36f);
		cachedPreBoxCollider.size = new Vector3 (1f, 1.46f, 1f);

		cachedDistanceSphereCollider.center = new Vector3(0, 0.86f, -0.27f);
		cachedDistanceSphereCollider.radius = 0.5f;
	}
	
	protected override  void AttackOption() {
		cachedPreBoxCollider.enabled = true;
	}
	
	protected override void UnpickOption() {
		// The collider is made solid before base.UnpickOption adds the Rigidbody, so the dropped
		// sword collides from its first fall.
		gameObject.GetComponent<BoxCollider>().isTrigger = false;
		
		base.UnpickOption ();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
