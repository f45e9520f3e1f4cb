// Stand-in for the Unity engine's built-in components (Unity can't run here): no physics, rendering or path finding, only what src/ and the example call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		FreezeRotationX = 16,
		FreezeRotationZ = 64
	}

	// Moves its object by velocity each frame; no gravity or collisions.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		public Quaternion rotation {
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
	}

	// Holds the parameters the scripts set; a set trigger reads true. No states are played.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public float speed = 1;

		public void SetFloat (string name, float value) { floats [name] = value; }
		public float GetFloat (string name) { return floats.GetValueOrDefault (name); }
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.GetValueOrDefault (name); }
		public void SetTrigger (string name) { bools [name] = true; }
	}

	// Walks its object straight to the destination at speed; it has no path once within stoppingDistance.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool pathPending;
		public bool hasPath;
		public Vector3 velocity;
		Vector3 destination;
		bool stopped;

		public float remainingDistance { get { return (destination - transform.position).magnitude; } }

		public bool SetDestination (Vector3 target) {
			destination = target;
			hasPath = true;
			return true;
		}

		public void Resume () { stopped = false; }
		public void Stop () { stopped = true; }

		internal void Move (float deltaTime) {
			velocity = Vector3.zero;
			if (stopped || !hasPath)
				return;
			float distance = remainingDistance;
			if (distance > stoppingDistance) {
				velocity = (destination - transform.position) / distance * speed;
				transform.position += Vector3.ClampMagnitude (velocity * deltaTime, distance);
			}
			if (remainingDistance <= stoppingDistance)
				hasPath = false;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}

		// An orthographic projection over the full screen.
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3 ((local.x / (orthographicSize * aspect) + 1) * 0.5f * Screen.width,
				(local.y / orthographicSize + 1) * 0.5f * Screen.height, local.z);
		}
	}
}
