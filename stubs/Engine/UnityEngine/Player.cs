// Stand-in for the engine's player (the host side): it registers scene builders by name, loads
// scenes, runs frames of a fixed 1/30 s with no real waiting, delivers the player's input to named
// objects and prints what a person would see.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		public const float frameTime = 1f / 30;
		/// <summary>Every line printed so far.</summary>
		public static readonly List<string> Log = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static string pendingLevel;
		internal static bool building;
		internal static int frame;
		internal static double clock;

		static Player()
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		}

		public static void Print(string line)
		{
			Log.Add(line);
			Console.WriteLine(line);
		}

		public static void Register(string scene, Action build)
		{
			scenes[scene] = build;
		}

		/// <summary>Takes an object and its children out of the scene, to be cloned by Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.Tree())
			{
				g.prefab = true;
				objects.Remove(g);
			}
			return go;
		}

		public static void Load(string scene)
		{
			pendingLevel = scene;
			LoadPending();
		}

		private static void LoadPending()
		{
			string scene = pendingLevel;
			pendingLevel = null;
			if (!scenes.TryGetValue(scene, out Action build))
			{
				Print("Level '" + scene + "' couldn't be loaded: no scene of that name");
				return;
			}
			foreach (GameObject go in objects.ToList())
				if (!go.transform.root.gameObject.keep) Remove(go);
			Print("Loaded level " + scene);
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.Skip(first).ToList())
				if (go.isActive) Wake(go);
		}

		internal static List<GameObject> Live()
		{
			return objects.Where(go => go.isActive && !go.destroyed).ToList();
		}

		private static List<MonoBehaviour> Behaviours()
		{
			return Live().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.enabled).ToList();
		}

		internal static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToList()) Awake(c);
		}

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken)
			{
				mb.awoken = true;
				Invoke(mb, "Awake", null);
			}
			else if (c is AudioSource source && source.playOnAwake && source.clip) source.Play();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started || !mb.awoken) continue;
				mb.started = true;
				if (Invoke(mb, "Start", null) is IEnumerator routine) mb.StartCoroutine(routine);
			}
			// FixedUpdate runs once per frame here, on the same 1/30 s step, whereas Unity runs it
			// on its own fixed timestep, zero or several times per frame.
			if (Time.timeScale > 0) Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Coroutine c in routines.ToList())
				if (Ready(c)) Step(c);
			Broadcast("LateUpdate");
			// OnGUI is called once per frame in this stub, whereas Unity calls it at least twice
			// per frame, for layout and repaint, plus once per input event.
			Broadcast("OnGUI");
			foreach (Object o in destroyQueue.ToList())
			{
				if (o is GameObject go) foreach (GameObject g in go.Tree().ToList()) Remove(g);
				else if (o is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					routines.RemoveAll(r => r.owner == c);
				}
			}
			destroyQueue.Clear();
			if (pendingLevel != null) LoadPending();
		}

		private static void Broadcast(string method)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed) Invoke(mb, method, null);
		}

		private static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject == go);
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
		}

		internal static void Step(Coroutine c)
		{
			c.steppedFrame = frame;
			bool more;
			try { more = c.body.MoveNext(); }
			catch (Exception e)
			{
				LogException(e);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				routines.Remove(c);
				return;
			}
			c.wait = c.body.Current;
			if (c.wait is WaitForSeconds w) c.resumeAt = clock + w.seconds;
		}

		private static bool Ready(Coroutine c)
		{
			if (c.done || c.steppedFrame == frame || !routines.Contains(c)) return false;
			if (c.wait is WaitForSeconds) return clock >= c.resumeAt - 1e-6;
			if (c.wait is Coroutine other) return other.done;
			// Any other yielded value, null included, resumes the next frame, whereas in Unity
			// WaitForEndOfFrame resumes later in the same frame and WaitForFixedUpdate resumes
			// after the next FixedUpdate.
			return true;
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			if (!methods.TryGetValue((type, name, withArgument), out MethodInfo found))
			{
				IEnumerable<MethodInfo> candidates = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == name && !m.IsGenericMethod && m.GetParameters().Length <= (withArgument ? 1 : 0));
				found = candidates.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				methods[(type, name, withArgument)] = found;
			}
			return found;
		}

		private static object Invoke(object target, string name, object argument)
		{
			MethodInfo m = FindMethod(target.GetType(), name, argument != null);
			return m == null ? null : Call(target, m, m.GetParameters().Length == 0 ? null : new[] { argument });
		}

		/// <summary>Calls a script's method; an exception is logged, as the engine does, and the frame goes on.</summary>
		internal static object Call(object target, MethodInfo method, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		private static void LogException(Exception e)
		{
			// Only the first line of the stack trace is printed, whereas Unity logs the whole
			// stack trace.
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Print(e.GetType().Name + ": " + e.Message + " " + at);
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			foreach (GameObject go in root.Tree())
			{
				GameObject copy = new GameObject(go.name, true) { tag = go.tag, isActive = go.isActive };
				map[go] = copy;
				if (go != root) copy.transform.parent = ((GameObject)map[go.transform.parent.gameObject]).transform;
				foreach (Component c in go.components)
				{
					map[c] = c is Transform ? copy.transform : copy.Attach((Component)Activator.CreateInstance(c.GetType()));
					sources.Add(c);
				}
			}
			foreach (Component from in sources)
			{
				for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Every instance field is copied, private ones included, unless it is
						// marked NonSerialized; Unity's Instantiate copies only serialized fields,
						// so in a Unity clone a private field without SerializeField starts at its
						// default.
						if (f.IsNotSerialized) continue;
						object value = f.GetValue(from);
						f.SetValue(map[from], value != null && map.TryGetValue(value, out object inside) ? inside : value);
					}
				}
			}
			GameObject clone = (GameObject)map[root];
			clone.name = root.name + "(Clone)";
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			if (!building)
				foreach (GameObject go in clone.Tree().ToList())
					if (go.isActive) Wake(go);
			return (Object)map[original];
		}

		private static GameObject Target(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) Print("no active object " + name);
			return go;
		}

		private static void Deliver(string name, string message, object argument)
		{
			GameObject go = Target(name);
			if (go != null) go.Receive(message, argument);
		}

		private static Collider ColliderNamed(string name)
		{
			GameObject go = GameObject.Find(name);
			return (go == null ? null : go.GetComponent<Collider>()) ?? new GameObject(name, false).AddComponent<Collider>();
		}

		/// <summary>The named object under the mouse; one whose GUITexture is disabled is hidden and gets no mouse message.</summary>
		private static GameObject Pointed(string name)
		{
			GameObject go = Target(name);
			if (go == null || !go.guiTexture || go.guiTexture.enabled) return go;
			Print(name + " is hidden");
			return null;
		}

		public static void Hover(string name) { Pointed(name)?.Receive("OnMouseEnter", null); }
		public static void Unhover(string name) { Pointed(name)?.Receive("OnMouseExit", null); }

		public static void Click(string name)
		{
			GameObject go = Pointed(name);
			if (go == null) return;
			go.Receive("OnMouseDown", null);
			Frame();
			if (go) go.Receive("OnMouseUp", null);
		}

		public static void Trigger(string name, string collider) { Deliver(name, "OnTriggerEnter", ColliderNamed(collider)); }
		public static void Untrigger(string name, string collider) { Deliver(name, "OnTriggerExit", ColliderNamed(collider)); }

		/// <summary>One head-on contact with the named collider at the given speed.</summary>
		public static void Collide(string name, string collider, float speed)
		{
			GameObject go = Target(name);
			if (go == null) return;
			ContactPoint contact = new ContactPoint { point = go.transform.position, normal = new Vector3(0, 0, -1), otherCollider = ColliderNamed(collider) };
			go.Receive("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, speed), contacts = new[] { contact } });
		}

		public static void Mouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void Press() { Input.fire1DownFrame = frame + 1; }
		public static void Release() { Input.fire1UpFrame = frame + 1; }
		public static void Type(string text) { GUI.typed = text; }

		/// <summary>Prints the state of each object of that name: active, position, rotation and each component's public fields.</summary>
		public static string Show(string name)
		{
			List<GameObject> found = Live().Where(g => g.name == name).ToList();
			if (found.Count == 0) found = objects.Where(g => g.name == name).Take(1).ToList();
			StringBuilder s = new StringBuilder();
			foreach (GameObject go in found)
			{
				Transform t = go.transform;
				s.Append(name + " active=" + go.isActive + " position=" + t.position + " rotation=" + t.eulerAngles + " local=" + t.localPosition + " " + t.localEulerAngles + "\n");
				foreach (Component c in go.components.Where(c => !(c is Transform)))
				{
					s.Append("  " + c.GetType().Name);
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.DeclaringType != typeof(Component)))
						s.Append(" " + f.Name + "=" + Describe(f.GetValue(c)));
					s.Append("\n");
				}
			}
			string shown = found.Count == 0 ? "no object " + name : s.ToString().TrimEnd();
			Print(shown);
			return shown;
		}

		public static string Globals()
		{
			Type globals = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType("Globals")).First(t => t != null);
			string s = string.Join(" ", globals.GetFields(BindingFlags.Static | BindingFlags.Public).Select(f => f.Name + "=" + Describe(f.GetValue(null))));
			Print(s);
			return s;
		}

		private static string Describe(object value)
		{
			if (value is Material m) return "Material(" + Describe(m.mainTexture) + ")";
			if (value is Object o) return o ? o.name ?? o.GetType().Name : "null";
			if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
			if (value is string str) return "\"" + str + "\"";
			if (value is ICollection list) return "[" + list.Count + "]";
			return value == null ? "null" : value.ToString();
		}
	}
}
