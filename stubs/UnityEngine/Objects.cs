// Stand-in for the Unity engine: game objects and the components that the scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// The object and its children are gone at the end of the frame; their scripts stop now.
		public static void Destroy (Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) {
				go.destroyed = true;
				foreach (Transform child in go.transform.children)
					Destroy (child.gameObject);
			}
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool live { get { return !destroyed && activeInHierarchy; } }

		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject o in Engine.objects)
				if (o.tag == tag && o.live)
					return o;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public string name { get { return gameObject.name; } }

		public Collider collider { get { return GetComponent<Collider> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	// A child keeps its offset from its parent; the parent's rotation is not applied to it.
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		Vector3 localPosition;
		Quaternion rotation = Quaternion.identity;

		// Keeps the world position, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion localRotation {
			get { return rotation; }
			set { rotation = value.normalized; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// Along the object's own axes.
		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3 (x, y, z);
		}

		// Degrees about the object's own axes.
		public void Rotate (float x, float y, float z)
		{
			localRotation = rotation * Quaternion.Euler (x, y, z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs at once to the first yield.
		public void StartCoroutine (string methodName)
		{
			Engine.Routine routine = new Engine.Routine (this, methodName, (IEnumerator)Send (methodName));
			Engine.routines.Add (routine);
			routine.Step ();
		}

		// Stops every coroutine of that name on this script, the calling one included.
		public void StopCoroutine (string methodName)
		{
			foreach (Engine.Routine routine in Engine.routines)
				if (routine.owner == this && routine.name == methodName)
					routine.done = true;
		}

		// Calls a message by name, private ones too, as Unity does; null when the script has none.
		internal object Send (string message, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke (this, args);
		}
	}

	public abstract class Collider : Component
	{
		public bool isTrigger;

		internal abstract Vector3 min { get; }

		internal abstract Vector3 max { get; }
	}

	// An axis-aligned box at the object's position.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override Vector3 min { get { return transform.position + center - size * 0.5f; } }

		internal override Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class Collision
	{
		public readonly Collider collider;

		internal Collision (Collider other)
		{
			collider = other;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// One fixed step of 0.02 s on a mass of 1.
		public void AddForce (Vector3 force)
		{
			velocity = velocity + force * 0.02f;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		// There is no audio device here: it plays nothing.
		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	public class Camera : Component
	{
		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag ("MainCamera");
				return o == null ? null : o.GetComponent<Camera> ();
			}
		}

		// A screen point is a world x and y; the ray starts at the camera's z and looks along +z.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (new Vector3 (position.x, position.y, transform.position.z), Vector3.forward);
		}
	}
}
