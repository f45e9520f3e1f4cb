// A small working replacement for the NGUI members that src/ calls (NGUI can't be had from a registry), written from its callers.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int minimumHeight;
}

public class UITexture : MonoBehaviour
{
	public int width;
	public int height;

	public void SetDimensions (int w, int h) {
		width = w;
		height = h;
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

// The touch being delivered; whoever delivers it sets these first.
public class UICamera : MonoBehaviour
{
	public class Touch
	{
		public Vector2 pos;
	}

	public static int currentTouchID;
	public static Touch currentTouch;
}

public class EventDelegate
{
	public delegate void Callback ();

	readonly Callback callback;

	public EventDelegate (Callback callback) { this.callback = callback; }

	public void Execute () { callback (); }

	public static void Add (List<EventDelegate> list, Callback callback) { list.Add (new EventDelegate (callback)); }
}

// While enabled, moves its factor toward the end it plays to; at that end it stops and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn
	}

	public Method method;
	public float duration = 1;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	float factor;
	int direction = 1;

	public void PlayForward () { Play (1); }
	public void PlayReverse () { Play (-1); }

	// Playing toward the end it already stands at does nothing.
	void Play (int toward) {
		if (factor == (toward > 0 ? 1 : 0))
			return;
		direction = toward;
		enabled = true;
	}

	public void ResetToBeginning () { factor = direction > 0 ? 0 : 1; }

	void Update () {
		factor = System.Math.Clamp (factor + direction * Time.deltaTime / duration, 0, 1);
		Apply (method == Method.EaseIn ? factor * factor : factor);
		if (factor == (direction > 0 ? 1 : 0)) {
			enabled = false;
			foreach (EventDelegate finished in onFinished.ToArray ())
				finished.Execute ();
		}
	}

	protected abstract void Apply (float value);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply (float value) { transform.localPosition = Vector3.Lerp (from, to, value); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply (float value) { transform.localRotation = Quaternion.Euler (Vector3.Lerp (from, to, value)); }
}

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	protected override void Apply (float value) {
		transform.position = Vector3.Lerp (from.position, to.position, value);
		transform.rotation = Quaternion.Lerp (from.rotation, to.rotation, value);
	}
}
