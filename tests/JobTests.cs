/*
 * Exercises each feature of the level end to end through the Scene helpers: joystick touches, the
 * eyes trigger, the action button, animator state callbacks, camera drag and restart. Level.Play
 * runs in slices with checks between them, so the split of those durations, not only their sum, is
 * what gets tested.
 */
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, in its order.
public class JobTests : Scene
{
	[Fact]
	public void JoystickShowsKnobFollowsDragAndRecentres () {
		bool touched = false;
		Stick.OnJoystickTouched += () => touched = true;
		// On the 1280 by 720 screen a press at (200, 200) lies 640 left of and 360 below the
		// centre, which gives the background position (-440, -160).
		Touch ("OnPress", 0, 200, 200, true);
		Assert.True (touched && Stick.joystickImage.activeSelf && Stick.joystickBG.activeSelf);
		Near (new Vector3 (-440, -160, 0), Stick.joystickBG.transform.localPosition);
		Assert.Equal (90, Stick.joystickBG.GetComponent<UITexture> ().width);
		// The drag moves the knob 60 up. With the 120 radius shown by the clamp rule, the
		// direction is the offset over the radius, negated: 60 / 120 gives -0.5 on y.
		Touch ("OnDrag", 0, 200, 260, Vector2.zero);
		Near (new Vector3 (-440, -100, 0), Stick.joystickImage.transform.localPosition);
		Near (new Vector2 (0, -0.5f), Stick.GetDirection ());
		Touch ("OnPress", 0, 200, 260, false);
		Near (new Vector3 (-440, -160, 0), Stick.joystickImage.transform.localPosition);
		Touch ("OnPress", 0, 200, 200, true);
		Touch ("OnDrag", 0, 200, 260, Vector2.zero);
		// After Reset the held finger's drags change nothing, and a fresh press by another finger
		// takes over; its (300, 300) gives (-340, -60).
		Stick.Reset ();
		Touch ("OnDrag", 0, 200, 260, Vector2.zero);
		Near (Vector2.zero, Stick.GetDirection ());
		Touch ("OnPress", 1, 300, 300, true);
		Near (new Vector3 (-340, -60, 0), Stick.joystickBG.transform.localPosition);
	}

	[Fact]
	public void WalkMovesPlayerAlongForward () {
		Touch ("OnPress", 0, 200, 200, true);
		// A 300 pixel drag up is clamped to full deflection, so Speed is 1. Reaching z 3 after
		// Level.Play (1) means a pace of 3 units per second along +z.
		Touch ("OnDrag", 0, 200, 500, Vector2.zero);
		Level.Play (1);
		Near (new Vector3 (0, 0, 3), Player.transform.position);
		Assert.Equal (1, PlayerAnimator.GetFloat ("Speed"), 3);
	}

	[Fact]
	public void ActionButtonOffersPickupAndRunsIt () {
		Click ();
		Assert.False (Player.IsHaveWeapon);
		See ("Hammer");
		Assert.Equal ("Pickup", Label);
		Click ();
		Assert.True (Player.IsHaveWeapon);
		Assert.Equal ("Unpick", Label);
	}

	[Fact]
	public void PickWeaponPutsItInHandAndReplacesTheHeldOne () {
		Arm ("Screw");
		// With the held Screw out of view and nothing else seen, Pickup must keep the Screw in
		// hand.
		Unsee ("Screw");
		Player.Pickup ();
		Assert.Equal (Find ("Screw"), Player.Weapon);
		See ("Hammer");
		// With the Hammer in view, Pickup plus the PickWeapon message swaps weapons: the Screw is
		// no longer found by name, and the Hammer takes its place in the Hand.
		Player.Pickup ();
		Find ("Player").SendMessage ("PickWeapon");
		GameObject hammer = Find ("Hammer");
		Assert.Null (Find ("Screw"));
		Assert.Equal ("Hand", hammer.transform.parent.name);
		Near (new Vector3 (0.009f, -0.019f, 0.202f), hammer.transform.localPosition);
		Assert.Null (hammer.GetComponent<Rigidbody> ());
		Assert.All (hammer.GetComponents<Collider> (), c => Assert.True (c.isTrigger));
		Assert.Equal (0.4f, Player.Distance.GetComponent<SphereCollider> ().radius);
		Near (new Vector3 (1, 1.46f, 1), Player.Pre.GetComponent<BoxCollider> ().size);
		Assert.True (PlayerAnimator.GetBool ("Pick") && PlayerAnimator.GetBool ("HaveWeapon"));
	}

	[Fact]
	public void AttackKillsNpcAndSweepsCamera () {
		GameObject npc = Find ("Npc"), camera = Find ("Main Camera");
		Vector3 home = camera.transform.position;
		Arm ("Sword");
		// Raising the npc checks that both bodies turn only about y. Pitches stay 0, and the
		// player's yaw is the npc's plus 180, so they face each other.
		npc.transform.position += Vector3.up;
		See ("Npc");
		Assert.Equal ("Attack", Label);
		Click ();
		Vector3 stopped = npc.transform.position;
		Assert.True (npc.GetComponent<NpcController> ().IsDeath && npc.GetComponent<CapsuleCollider> ().isTrigger);
		Assert.Equal (0, Player.transform.eulerAngles.x);
		Assert.Equal (0, npc.transform.eulerAngles.x);
		Assert.Equal ((npc.transform.eulerAngles.y + 180) % 360, Player.transform.eulerAngles.y, 2);
		Assert.True (PlayerAnimator.GetBool ("SwordAttack") && npc.GetComponent<Animator> ().GetBool ("SwordAttack"));
		Assert.True (Player.Pre.GetComponent<BoxCollider> ().enabled);
		// By 0.6 the Pre box is off, by 2.0 the camera sits on some Point, and by 3.1 it is back
		// home while the dead npc stays where it fell.
		Level.Play (0.6f);
		Assert.False (Player.Pre.GetComponent<BoxCollider> ().enabled);
		Level.Play (1.4f);
		Assert.Contains (GameObject.FindGameObjectsWithTag ("Point"), p => (p.transform.position - camera.transform.position).magnitude < 0.01f);
		Level.Play (1.1f);
		Near (home, camera.transform.position);
		Near (stopped, npc.transform.position);
	}

	[Theory]
	[InlineData ("Hammer")]
	[InlineData ("Screw")]
	[InlineData ("Sword")]
	public void UnpickupDropsWeaponWhereItIs (string name) {
		Arm (name);
		GameObject weapon = Find (name);
		Vector3 held = weapon.transform.position;
		Click ();
		Assert.Equal ("World", weapon.transform.parent.name);
		Near (held, weapon.transform.position);
		Assert.Equal (RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, weapon.GetComponent<Rigidbody> ().constraints);
		Assert.All (weapon.GetComponents<Collider> (), c => Assert.False (c.isTrigger));
		Assert.False (Player.Pre.GetComponent<BoxCollider> ().enabled);
		Assert.Equal (1, Player.Distance.GetComponent<SphereCollider> ().radius);
		Assert.False (Player.IsHaveWeapon || PlayerAnimator.GetBool ("HaveWeapon"));
	}

	[Fact]
	public void NpcWalksToASpawnAndThenOn () {
		GameObject npc = Find ("Npc");
		Vector3 start = npc.transform.position;
		Level.Play (0.5f);
		// 0.75 units over Level.Play (0.5f) is a pace of 1.5 units per second. After 2.6 more, the
		// agent must hold a path rather than stop.
		Assert.Equal (0.75f, (npc.transform.position - start).magnitude, 2);
		Assert.Equal (1, npc.GetComponent<Animator> ().GetFloat ("Speed"), 3);
		Level.Play (2.6f);
		Assert.True (npc.GetComponent<NavMeshAgent> ().hasPath);
	}

	[Fact]
	public void AttackStatesSetAndClearBusyFlag () {
		// The callbacks are called directly with a default AnimatorStateInfo, so only their effect
		// on the busy flag is tested.
		Level.attackStart.OnStateEnter (PlayerAnimator, new AnimatorStateInfo (), 0);
		Assert.True (Player.IsAnimated);
		Level.attackFinish.OnStateExit (PlayerAnimator, new AnimatorStateInfo (), 0);
		Assert.False (Player.IsAnimated);
	}

	[Fact]
	public void ScrewStateMovesBloodAndBack () {
		Animator npc = Find ("Npc").GetComponent<Animator> ();
		Transform blood = npc.GetComponent<NpcController> ().blood_damage.transform;
		Level.screwHit.OnStateEnter (npc, new AnimatorStateInfo (), 0);
		Near (new Vector3 (-0.022f, 0.431f, -0.077f), blood.localPosition);
		Level.screwHit.OnStateExit (npc, new AnimatorStateInfo (), 0);
		Near (new Vector3 (0, 0.2f, 0), blood.localPosition);
	}

	[Fact]
	public void CameraDragTurnsAndRestoresAfterDelay () {
		Transform camera = Find ("Main Camera").transform;
		// A 64 by 32 pixel drag turns the camera from its resting (10, 0, 0) to pitch 5 and yaw
		// 10. The turn must hold at 2.9 and be undone by 4.1.
		Level.Touch (Find ("Drag Area"), "OnDrag", 0, Vector2.zero, new Vector2 (64, 32));
		Near (new Vector3 (5, 10, 0), camera.eulerAngles);
		Level.Play (2.9f);
		Near (new Vector3 (5, 10, 0), camera.eulerAngles);
		Level.Play (1.2f);
		Near (new Vector3 (10, 0, 0), camera.eulerAngles);
	}

	[Fact]
	public void RestartBuildsTheLevelAnew () {
		Arm ("Hammer");
		See ("Npc");
		Click ();
		Level.Touch (Find ("Restart Button"), "OnClick", 0, Vector2.zero, null);
		Level.Play (Level.Step);
		Assert.False (Player.IsHaveWeapon);
		Assert.Equal (0, Player.Hand.transform.childCount);
		Assert.False (Find ("Npc").GetComponent<NpcController> ().IsDeath);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Npc"));
	}

	[Fact]
	public void ViewportFollowsTransformsOnScreen () {
		Transform camera = Find ("Main Camera").transform;
		camera.position = new Vector3 (0, 0, -10);
		camera.rotation = Quaternion.identity;
		UIViewport viewport = Find ("Viewport Camera").GetComponent<UIViewport> ();
		// The corners keep the 16:9 aspect (40/9 over 2.5), and the expected rect places them a
		// quarter of the way in from every screen edge.
		viewport.topLeft.position = new Vector3 (-40f / 9, 2.5f, 0);
		viewport.bottomRight.position = new Vector3 (40f / 9, -2.5f, 0);
		Application.Frame (0);
		Camera view = viewport.GetComponent<Camera> ();
		Assert.Equal (new Rect (0.25f, 0.25f, 0.5f, 0.5f).ToString (), view.rect.ToString ());
		Assert.Equal (0.5f, view.orthographicSize, 3);
	}

	[Theory]
	[InlineData ("Axe", 0.017f, -0.008f, 0.035f)]
	[InlineData ("Hammer", 0.009f, -0.019f, 0.202f)]
	[InlineData ("Screw", 0.009f, -0.001f, -0.005f)]
	[InlineData ("Sword", 0.009f, -0.001f, -0.043f)]
	public void WeaponScriptsPickAndUnpick (string name, float x, float y, float z) {
		GameObject weapon = Find (name);
		// The IWeapon scripts are called directly, bypassing the eyes and button. Each weapon has
		// its own hand position, and only the Screw moves the Pre box centre.
		IWeapon script = weapon.GetComponent<IWeapon> ();
		script.Pick ();
		Assert.Equal ("Hand", weapon.transform.parent.name);
		Near (new Vector3 (x, y, z), weapon.transform.localPosition);
		Assert.Null (weapon.GetComponent<Rigidbody> ());
		if (name == "Screw")
			Near (new Vector3 (0, 0.81f, -0.08f), Player.Pre.GetComponent<BoxCollider> ().center);
		script.Unpick ();
		Assert.Equal ("World", weapon.transform.parent.name);
		Assert.NotNull (weapon.GetComponent<Rigidbody> ());
		Assert.NotEmpty (script.GetAnimation ());
	}
}
