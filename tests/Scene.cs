/*
 * Base of the test classes: each test gets a 1280 by 720 screen and a newly loaded level advanced
 * one Step, plus helpers that feed touches, eye triggers and clicks into it.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts on the example's level, freshly loaded and past its first frame.
public abstract class Scene
{
	/// <summary>
	/// xUnit builds a new instance per test, so this reload runs before each one; the shared static
	/// level is also why parallel runs are disabled.
	/// </summary>
	protected Scene () {
		Screen.SetResolution (1280, 720, false);
		Level.Load ();
		Level.Play (Level.Step);
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	/// <summary>
	/// These are looked up on every access, so they follow a reloaded level.
	/// </summary>
	protected static PlayerControl Player { get { return Find ("Player").GetComponent<PlayerControl> (); } }
	protected static Animator PlayerAnimator { get { return Find ("Player").GetComponent<Animator> (); } }
	protected static Joystick Stick { get { return Player.joystick; } }
	protected static string Label { get { return Find ("Label").GetComponent<UILabel> ().text; } }

	protected static void Touch (string message, int finger, float x, float y, object value) {
		Level.Touch (Stick.gameObject, message, finger, new Vector2 (x, y), value);
	}

	protected static void See (string name) { Find ("Eyes").SendMessage ("OnTriggerEnter", Find (name).GetComponent<Collider> ()); }
	protected static void Unsee (string name) { Find ("Eyes").SendMessage ("OnTriggerExit", Find (name).GetComponent<Collider> ()); }
	protected static void Click () { Level.Touch (Find ("Action Button"), "OnClick", 0, Vector2.zero, null); }

	/// <summary>
	/// The click marks the weapon as taken; the PickWeapon message then moves it into the hand.
	/// </summary>
	protected static void Arm (string weapon) {
		See (weapon);
		Click ();
		Find ("Player").SendMessage ("PickWeapon");
	}

	/// <summary>
	/// Vector2 arguments convert implicitly with z 0, so one helper serves both.
	/// </summary>
	protected static void Near (Vector3 expected, Vector3 actual) {
		Assert.True ((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
	}
}
