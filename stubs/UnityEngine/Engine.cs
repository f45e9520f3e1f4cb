// Stand-in for the Unity engine's player loop, levels, time, screen and attributes (Unity can't run here).
// Application.Frame is the stand-in's own: the start calls it to play one frame as the engine would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Application
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		public static string loadedLevelName;

		// Empties the scene and builds the named level again with the builder registered for it.
		public static void LoadLevel (string name) {
			GameObject.scene.Clear ();
			loadedLevelName = name;
			levels [name] ();
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.frameCount++;
			// Awake runs here, together with Start, on the first frame after a behaviour is added.
			// Unity calls Awake inside AddComponent.
			MonoBehaviour[] fresh = Live<MonoBehaviour> ().Where (b => !b.started).ToArray ();
			foreach (MonoBehaviour behaviour in fresh) {
				behaviour.started = true;
				Call (behaviour, "Awake", null);
			}
			foreach (MonoBehaviour behaviour in fresh)
				Call (behaviour, "Start", null);
			Each ("FixedUpdate");
			foreach (Rigidbody body in Live<Rigidbody> ())
				body.transform.position += body.velocity * deltaTime;
			foreach (NavMeshAgent agent in Live<NavMeshAgent> ())
				agent.Move (deltaTime);
			Each ("Update");
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ())
				behaviour.RunDue ();
			Each ("LateUpdate");
		}

		static IEnumerable<T> Live<T> () {
			return GameObject.Active ().SelectMany (g => g.GetComponents<T> ()).Where (c => !(c is Behaviour) || ((Behaviour)(object)c).enabled);
		}

		static void Each (string methodName) {
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour> ())
				Call (behaviour, methodName, null);
		}

		// Calls the named method, private or inherited too, as the engine's messages do.
		internal static void Call (object target, string methodName, object value) {
			for (Type type = target.GetType (); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (method != null) {
					method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
					return;
				}
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static int frameCount;
	}

	public static class Screen
	{
		public static int width;
		public static int height;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }
	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}
}
