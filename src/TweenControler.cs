	/*
	 * When Attack is called, moves and turns its object toward a random object tagged Point, then
	 * plays each tween back over finishDuration once it finishes. Start must run first to cache
	 * the tweens and collect the points.
	 */
	using UnityEngine;

	public class TweenControler: MonoBehaviour {
		GameObject[] pointsToCamera;
		GameObject pointToCamera;

		TweenPosition tp;
		TweenRotation tw;
		
		float startDuration;
		float finishDuration;

		void Start() {
			tp = GetComponent<TweenPosition>();
			tw = GetComponent<TweenRotation>();

			tp.method = UITweener.Method.EaseIn;
			tw.method = UITweener.Method.Linear;

			EventDelegate.Add(tp.onFinished, OnTPFinished);
			EventDelegate.Add(tw.onFinished, OnTWFinished);

			pointsToCamera = GameObject.FindGameObjectsWithTag("Point");
		}

		void OnTPFinished() {
			tp.duration = finishDuration;
			tp.PlayReverse();
		}

		void OnTWFinished() {
			tw.duration = finishDuration;
			tw.PlayReverse();
		}

		void Update() {}

		public void Attack(float startDuration, float finishDuration) {
			this.startDuration = startDuration;
			this.finishDuration = finishDuration;

			pointToCamera = pointsToCamera[Random.Range(0, pointsToCamera.Length)];

			tp.method = UITweener.Method.EaseIn;
			tp.duration = startDuration;
			tp.from = transform.localPosition;
			tp.to = pointToCamera.transform.localPosition;
			tp.PlayForward();

			float y = pointToCamera.transform.localEulerAngles.y;
			// Yaw above 180 wraps to a negative angle, so 270 becomes -90 and the rotation tween
			// turns 90 degrees instead of 270 from a yaw near zero.
			y = (y > 180)? y - 360 : y;

			tw.duration = startDuration;
			tw.from = transform.localEulerAngles;
			tw.to = new Vector3(0, y, 0);
			tw.PlayForward();
		}
	}
