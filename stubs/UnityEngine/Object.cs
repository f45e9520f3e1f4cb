// Stand-in for the Unity engine's scene objects (Unity can't run here): only what src/, the example and the NGUI replacement call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		/// <summary>
		/// Removes the object immediately. Unity delays the actual destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy (Object obj) {
			if (obj is GameObject)
				((GameObject)obj).Remove ();
			else if (obj is Component)
				((Component)obj).gameObject.components.Remove ((Component)obj);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;
		public string tag = "Untagged";
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		internal void Remove () {
			if (transform.parent != null)
				transform.parent.children.Remove (transform);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Remove ();
			scene.Remove (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			return found;
		}

		/// <summary>
		/// When no component has the method, nothing happens. Unity's default options report an
		/// error in that case.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				Application.Call (behaviour, methodName, value);
		}

		public static GameObject Find (string name) { return Active ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Active ().Where (g => g.tag == tag).ToArray (); }

		/// <summary>
		/// Only each object's own activeSelf is checked. In Unity, an object under an inactive
		/// parent counts as inactive, and Find skips it.
		/// </summary>
		internal static IEnumerable<GameObject> Active () { return scene.ToArray ().Where (g => g.activeSelf && scene.Contains (g)); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		readonly Dictionary<IEnumerator, float[]> routines = new Dictionary<IEnumerator, float[]> ();
		readonly Dictionary<string, float[]> invokes = new Dictionary<string, float[]> ();

		public void StartCoroutine (IEnumerator routine) {
			Step (routine);
		}

		public void StopAllCoroutines () { routines.Clear (); }

		// A coroutine resumes in a later frame than the one it yielded in, once its wait is over.
		void Step (IEnumerator routine) {
			if (!routine.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines [routine] = new float[] { Time.time + (wait == null ? 0 : wait.seconds), Time.frameCount };
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			invokes [methodName] = new float[] { Time.time + time, repeatRate };
		}

		internal void RunDue () {
			foreach (KeyValuePair<IEnumerator, float[]> routine in routines.ToArray ())
				if (Time.time >= routine.Value [0] && Time.frameCount > routine.Value [1])
					Step (routine.Key);
			foreach (KeyValuePair<string, float[]> invoke in invokes.ToArray ())
				for (; invoke.Value [0] <= Time.time; invoke.Value [0] += invoke.Value [1])
					Application.Call (this, invoke.Key, null);
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject, new () {
			T instance = new T ();
			Application.Call (instance, "Awake", null);
			return instance;
		}
	}

	public struct AnimatorStateInfo
	{
	}

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Transform : Component
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return mParent; }
			set { SetParent (value); }
		}

		// Keeps the world pose, as the engine does.
		public void SetParent (Transform newParent) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (mParent != null)
				mParent.children.Remove (this);
			mParent = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			position = worldPosition;
			rotation = worldRotation;
		}

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * localPosition; }
			set { localPosition = mParent == null ? value : Quaternion.Inverse (mParent.rotation) * (value - mParent.position); }
		}

		public Quaternion rotation {
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse (mParent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
	}
}
