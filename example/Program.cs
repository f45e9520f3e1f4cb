/*
 * Plays one scripted session against the level and prints each observation on a line labelled with
 * the job it checks. Input goes in only through Level.Touch, and time moves only through
 * Level.Play. Whatever physics or the animator would fire is sent by hand: the eyes'
 * OnTriggerEnter, the PickWeapon event, and the state enter and exit hooks. The references fetched
 * at the start are used up to the restart click. After it, the last step looks each object up
 * again by name.
 */
using System;
using UnityEngine;

// The start: builds the level and plays a short session through the jobs, as a player and the engine would.
public static class Program
{
	/// <summary>
	/// GameObject.Find returns the first active object with that name, or null when there is none.
	/// </summary>
	static GameObject Find (string name) { return GameObject.Find (name); }

	static void Say (string job, object what) { Console.WriteLine (job + ": " + what); }

	/// <summary>
	/// Reads the text of the UILabel on the action button's child, which is the button's current
	/// caption.
	/// </summary>
	static string Label () { return Find ("Label").GetComponent<UILabel> ().text; }

	public static void Main () {
		// The screen size is set before loading because Camera.WorldToScreenPoint and the UI code
		// read Screen.width and Screen.height.
		Screen.SetResolution (1280, 720, false);
		Level.Load ();
		// One frame so that every behaviour's Awake and Start run before the first touch.
		Level.Play (Level.Step);
		GameObject player = Find ("Player"), eyes = Find ("Eyes"), button = Find ("Action Button");
		GameObject hammer = Find ("Hammer"), npc = Find ("Npc"), camera = Find ("Main Camera");
		PlayerControl control = player.GetComponent<PlayerControl> ();
		Animator animator = player.GetComponent<Animator> (), npcAnimator = npc.GetComponent<Animator> ();
		Joystick joystick = control.joystick;

		// Finger 0 goes down at (200, 200), and the value true marks a press.
		Level.Touch (joystick.gameObject, "OnPress", 0, new Vector2 (200, 200), true);
		Say ("1 joystick press", "knob " + joystick.joystickImage.transform.localPosition + ", background " + joystick.joystickBG.transform.localPosition
			+ " sized " + joystick.joystickBG.GetComponent<UITexture> ().width);
		// The drag delta argument is zero. The new position, 300 px above the press, reaches the
		// handler only through UICamera.currentTouch.
		Level.Touch (joystick.gameObject, "OnDrag", 0, new Vector2 (200, 500), Vector2.zero);
		Say ("1 joystick drag up", "knob " + joystick.joystickImage.transform.localPosition + ", direction " + joystick.GetDirection ());
		// A second finger, ID 1, drags far away. The knob position printed next shows whether the
		// joystick followed it.
		Level.Touch (joystick.gameObject, "OnDrag", 1, new Vector2 (900, 100), Vector2.zero);
		Say ("1 second finger (ignored)", "knob " + joystick.joystickImage.transform.localPosition);

		// 50 frames with the finger still held above the press point.
		Level.Play (1);
		Say ("2 walk 1 s forward", "player at " + player.transform.position + ", Speed " + animator.GetFloat ("Speed"));
		// The finger moves to 200 px right of the press point, level with it, and is held for 25
		// frames.
		Level.Touch (joystick.gameObject, "OnDrag", 0, new Vector2 (400, 200), Vector2.zero);
		Level.Play (0.5f);
		Say ("2 finger right 0.5 s", "player yaw " + player.transform.eulerAngles.y + ", at " + player.transform.position);
		// The value false releases the press, and one frame lets Update react before the readout.
		Level.Touch (joystick.gameObject, "OnPress", 0, new Vector2 (400, 200), false);
		Level.Play (Level.Step);
		Say ("1 release", "knob " + joystick.joystickImage.transform.localPosition + ", direction " + joystick.GetDirection ());
		// By now the NPC has had about 1.5 s of frames to move.
		Say ("7 npc wander", "npc at " + npc.transform.position + ", Speed " + npcAnimator.GetFloat ("Speed"));

		// The hammer's first collider is its capsule.
		eyes.SendMessage ("OnTriggerEnter", hammer.GetComponent<Collider> ());
		Say ("3 hammer in view", "button " + Label ());
		Level.Touch (button, "OnClick", 0, Vector2.zero, null);
		Say ("4 pickup", "trigger Pick " + animator.GetBool ("Pick") + ", IsHaveWeapon " + control.IsHaveWeapon + ", button " + Label ());
		// Sent by hand because the Animator here plays no clips and fires no animation events. The
		// line after it checks reparenting, the removed Rigidbody, the trigger flag and the
		// collider radius.
		player.SendMessage ("PickWeapon");
		Say ("4 pick event", "hammer in " + hammer.transform.parent.name + " at " + hammer.transform.localPosition + ", Rigidbody "
			+ (hammer.GetComponent<Rigidbody> () != null) + ", trigger " + hammer.GetComponent<BoxCollider> ().isTrigger
			+ ", Distance radius " + control.Distance.GetComponent<SphereCollider> ().radius + ", HaveWeapon " + animator.GetBool ("HaveWeapon"));

		// The same button is clicked again, now with the NPC in view and the hammer held.
		eyes.SendMessage ("OnTriggerEnter", npc.GetComponent<Collider> ());
		Say ("3 npc in view", "button " + Label ());
		Level.Touch (button, "OnClick", 0, Vector2.zero, null);
		Say ("5 attack", "npc dead " + npc.GetComponent<NpcController> ().IsDeath + ", player yaw " + player.transform.eulerAngles.y
			+ ", npc yaw " + npc.transform.eulerAngles.y + ", Pre on " + control.Pre.GetComponent<BoxCollider> ().enabled
			+ ", HammerAttack " + animator.GetBool ("HammerAttack") + "/" + npcAnimator.GetBool ("HammerAttack") + ", button " + Label ());
		// The enter hooks are called directly with an empty AnimatorStateInfo and layer 0: attack
		// start on the player's animator, screw hit on the NPC's.
		Level.attackStart.OnStateEnter (animator, new AnimatorStateInfo (), 0);
		Level.screwHit.OnStateEnter (npcAnimator, new AnimatorStateInfo (), 0);
		Say ("8 attack state entered", "IsAnimated " + control.IsAnimated);
		Say ("9 screw hit entered", "blood at " + npc.GetComponent<NpcController> ().blood_damage.transform.localPosition);
		// This click comes while the attack state is active, and the readout checks that the
		// hammer is still held.
		Level.Touch (button, "OnClick", 0, Vector2.zero, null);
		Say ("3 click while busy (ignored)", "hammer in " + hammer.transform.parent.name);
		// 30 frames, then 70 more (2 s after the attack), then 55 more (3.1 s), to sample the
		// camera tween partway through and later.
		Level.Play (0.6f);
		Say ("5 after 0.6 s", "Pre on " + control.Pre.GetComponent<BoxCollider> ().enabled + ", camera at " + camera.transform.position);
		Level.Play (1.4f);
		Say ("5 after 2 s", "camera at " + camera.transform.position + ", yaw " + camera.transform.eulerAngles.y);
		Level.Play (1.1f);
		Say ("5 after 3.1 s", "camera at " + camera.transform.position + ", yaw " + camera.transform.eulerAngles.y);
		// The exit hooks run in the reverse order of the enter hooks.
		Level.screwHit.OnStateExit (npcAnimator, new AnimatorStateInfo (), 0);
		Level.attackFinish.OnStateExit (animator, new AnimatorStateInfo (), 0);
		Say ("9 screw hit left", "blood at " + npc.GetComponent<NpcController> ().blood_damage.transform.localPosition);
		Say ("8 attack state left", "IsAnimated " + control.IsAnimated);

		// This third click, after both states are left, is read as a drop. The line after it
		// checks the parent, the world position, the constraints, the trigger flag, the Pre
		// collider and the radius.
		Level.Touch (button, "OnClick", 0, Vector2.zero, null);
		Say ("6 drop", "hammer in " + hammer.transform.parent.name + " at " + hammer.transform.position + ", constraints "
			+ hammer.GetComponent<Rigidbody> ().constraints + ", trigger " + hammer.GetComponent<BoxCollider> ().isTrigger
			+ ", Pre on " + control.Pre.GetComponent<BoxCollider> ().enabled + ", Distance radius "
			+ control.Distance.GetComponent<SphereCollider> ().radius + ", HaveWeapon " + animator.GetBool ("HaveWeapon") + ", button " + Label ());

		// Finger 0 drags the drag area with a delta of (64, 32) at (900, 300).
		Level.Touch (Find ("Drag Area"), "OnDrag", 0, new Vector2 (900, 300), new Vector2 (64, 32));
		Say ("10 camera drag", "camera yaw " + camera.transform.eulerAngles.y + ", pitch " + camera.transform.eulerAngles.x);
		// 205 frames, enough time for the restore tween to run to its end.
		Level.Play (4.1f);
		Say ("10 restored", "camera at " + camera.transform.position + ", rotation " + camera.transform.eulerAngles);
		Camera view = Find ("Viewport Camera").GetComponent<Camera> ();
		Say ("12 viewport", "rect " + view.rect + ", size " + view.orthographicSize);

		// Each weapon script's Pick and Unpick are called directly, with Axe first. After each
		// pick, the readout shows the parent, the Pre box center and the attack list.
		foreach (string name in new[] { "Axe", "Hammer", "Screw", "Sword" }) {
			GameObject weapon = Find (name);
			// GetComponent finds the script through the interface, because the lookup filters
			// components by type.
			IWeapon script = weapon.GetComponent<IWeapon> ();
			script.Pick ();
			Say ("13 " + name + " script pick", "in " + weapon.transform.parent.name + " at " + weapon.transform.localPosition
				+ ", Pre box " + control.Pre.GetComponent<BoxCollider> ().center + ", attacks " + string.Join (" ", script.GetAnimation ()));
			script.Unpick ();
			Say ("13 " + name + " script unpick", "in " + weapon.transform.parent.name + ", Rigidbody " + (weapon.GetComponent<Rigidbody> () != null));
		}

		// After the restart click, one frame passes before the readout, and every object is looked
		// up again by name.
		Level.Touch (Find ("Restart Button"), "OnClick", 0, Vector2.zero, null);
		Level.Play (Level.Step);
		Say ("11 restart", "level " + Application.loadedLevelName + ", IsHaveWeapon " + Find ("Player").GetComponent<PlayerControl> ().IsHaveWeapon
			+ ", hammer in " + Find ("Hammer").transform.parent.name + ", npc dead " + Find ("Npc").GetComponent<NpcController> ().IsDeath);
	}
}
