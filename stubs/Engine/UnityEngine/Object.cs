// Stand-in for the engine's object model (UnityEngine): objects, game objects, components and
// script behaviours. The frame loop, scenes and input live in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// This stub defines no == or != operator, so a destroyed object still compares unequal to
	/// null, unlike Unity, where a destroyed object equals null. Here only the implicit bool test
	/// sees destruction.
	/// </summary>
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static void Destroy(Object o)
		{
			if (o) Player.destroyQueue.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Player.Clone(original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Player.Live().SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// This stub gives the bare name, whereas Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		[NonSerialized] internal bool keep, prefab, isActive = true;
		[NonSerialized] internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			if (inScene) Player.objects.Add(this);
			else prefab = true;
		}

		public bool active
		{
			get { return isActive; }
			set { SetActive(value, false); }
		}

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject go in child.gameObject.Tree()) yield return go;
		}

		public void SetActiveRecursively(bool state)
		{
			SetActive(state, true);
		}

		private void SetActive(bool state, bool recursive)
		{
			List<GameObject> targets = recursive ? Tree().ToList() : new List<GameObject> { this };
			List<GameObject> woken = targets.Where(go => !go.isActive).ToList();
			foreach (GameObject go in targets)
			{
				go.isActive = state;
				if (!state) Player.routines.RemoveAll(r => r.owner.gameObject == go);
			}
			if (state) foreach (GameObject go in woken) Player.Wake(go);
		}

		/// <summary>
		/// This stub matches the whole name exactly, unlike Unity's Find, which also accepts a
		/// slash-separated path into the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Player.Live().FirstOrDefault(go => go.name == name);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(req.type)) AddComponent(req.type);
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (!Player.building && !prefab && isActive) Player.Awake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>Calls the named method on every component; an IEnumerator result runs as a coroutine.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Receive(methodName, value)) Player.Print("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Receive(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToList())
			{
				MethodInfo m = Player.FindMethod(c.GetType(), methodName, value != null);
				if (m == null) continue;
				received = true;
				object result = Player.Call(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			return received;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator body;
		internal MonoBehaviour owner;
		internal object wait;
		internal double resumeAt;
		internal int steppedFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { body = routine, owner = this };
			Player.routines.Add(c);
			Player.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Player.FindMethod(GetType(), methodName, false).Invoke(this, null));
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(Player.FindMethod(GetType(), methodName, false), time, repeatRate));
		}

		private IEnumerator Repeat(MethodInfo method, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Player.Call(this, method, null);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 s = lossyScale;
			Vector3 p = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 0) rotation = Quaternion.LookRotation(forward);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}
