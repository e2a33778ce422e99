// Stand-in for the Unity 4.x player loop: the scene's objects, message calls in Unity's order,
// Invoke, coroutines, destruction, Instantiate's copy and the scene registry behind
// Application.LoadLevel. The host program registers one builder per scene and calls Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> builders = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static int hold;
		static string pendingLevel;
		static AsyncOperation pendingOperation;
		public static readonly List<string> Errors = new List<string>();
		public const float FrameTime = 0.02f;

		class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; }

		// Objects made while a builder runs get Awake only when it returns, so their fields are set first.
		public static void AddScene(string name, Action builder) { builders.Add(new KeyValuePair<string, Action>(name, builder)); }
		internal static int SceneIndex(string name) { return builders.FindIndex(b => b.Key == name); }
		internal static string SceneName(int index) { return index >= 0 && index < builders.Count ? builders[index].Key : null; }

		// Ends the run as quitting does (OnDisable and OnDestroy), and clears everything for a new one.
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray())
				if (!go.destroyed && go.transform.parent == null)
					DestroyNow(go);
			scene.Clear();
			builders.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			Errors.Clear();
			pendingLevel = null;
			pendingOperation = null;
			hold = 0;
			Time.ResetClock();
			PlayerPrefs.Reload();
			Input.Clear();
			GUI.Clear();
			Physics.Clear();
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			// Application.platform is always reset to LinuxPlayer here, whatever the host machine
			// is, while Unity reports the platform the player actually runs on.
			Application.platform = RuntimePlatform.LinuxPlayer;
		}

		public static void Start(string firstScene) { Load(firstScene); }

		// A prefab lives outside the scene: it gets no messages and no Find reaches it.
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.transform.AllInTree())
			{
				t.gameObject.prefab = true;
				scene.Remove(t.gameObject);
			}
			return go;
		}

		// The project's layer names, as its tag manager holds them.
		public static void NameLayer(int layer, string name)
		{
			LayerMask.layerNames[layer] = name;
		}

		internal static void Register(GameObject go) { scene.Add(go); }
		internal static List<GameObject> SceneObjects() { return scene.FindAll(go => !go.destroyed); }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null && typeof(Component).IsAssignableFrom(t))
					return t;
			}
			return null;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0))
						found = m;
			methods[key] = found;
			return found;
		}

		static bool InScene(GameObject go) { return go != null && !go.prefab && !go.destroyed && scene.Contains(go); }

		static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator)
					StartCoroutine(mb, (IEnumerator)result, m.Name);
				return result;
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m != null && m.GetParameters().Length == 0)
				Invoke(mb, m, null);
		}

		internal static void Call(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m != null)
				Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		// SendMessage's rules: inactive objects get nothing; a receiver with no parameter takes a message
		// sent with one; a parameter of another type is not called but logged.
		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			int received = 0;
			foreach (GameObject go in new List<GameObject>(targets))
			{
				if (go == null || !go.activeInHierarchy)
					continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed)
						continue;
					MethodInfo m = FindMethod(mb.GetType(), name);
					if (m == null)
						continue;
					received++;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0)
						Invoke(mb, m, null);
					else if (value == null && ps[0].ParameterType.IsValueType)
						Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + "\nCalling function " + name + " with no parameters but the function requires 1.");
					else if (value != null && !ps[0].ParameterType.IsInstanceOfType(value))
						Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + "\nCalling function " + name + " with 1 parameter of type " + value.GetType().Name + " but the function requires a " + ps[0].ParameterType.Name + ".");
					else
						Invoke(mb, m, new[] { value });
				}
			}
			if (received == 0 && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static List<MonoBehaviour> Behaviours(GameObject go)
		{
			return go.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
		}

		static void Wake(GameObject go)
		{
			foreach (MonoBehaviour mb in Behaviours(go))
			{
				if (mb.destroyed || !go.activeInHierarchy)
					return;
				if (!mb.awoken)
				{
					mb.awoken = true;
					Call(mb, "Awake");
				}
				if (mb.enabled && !mb.live && !mb.destroyed && go.activeInHierarchy)
				{
					mb.live = true;
					Call(mb, "OnEnable");
				}
			}
		}

		static void WakePending()
		{
			if (hold == 0)
				foreach (GameObject go in scene.ToArray())
					if (!go.destroyed && go.activeInHierarchy)
						Wake(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (hold == 0 && InScene(c.gameObject) && c.gameObject.activeInHierarchy)
				Wake(c.gameObject);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (hold > 0 || !InScene(go))
				return;
			foreach (Transform t in go.transform.AllInTree())
			{
				if (nowActive && t.gameObject.activeInHierarchy)
					Wake(t.gameObject);
				else if (!nowActive)
					foreach (MonoBehaviour mb in Behaviours(t.gameObject))
					{
						StopCoroutines(mb, null);
						if (mb.live)
						{
							mb.live = false;
							Call(mb, "OnDisable");
						}
					}
			}
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || hold > 0 || !InScene(b.gameObject) || !b.gameObject.activeInHierarchy || !mb.awoken)
				return;
			if (value && !mb.live)
			{
				mb.live = true;
				Call(mb, "OnEnable");
			}
			else if (!value && mb.live)
			{
				mb.live = false;
				Call(mb, "OnDisable");
			}
		}

		internal static void ScheduleDestroy(Object o, float t) { doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		static void Retire(MonoBehaviour mb)
		{
			if (mb.live)
			{
				mb.live = false;
				Call(mb, "OnDisable");
			}
			if (mb.awoken)
				Call(mb, "OnDestroy");
			StopCoroutines(mb, null);
			CancelInvoke(mb, null);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				List<Transform> tree = go.transform.AllInTree();
				foreach (Transform t in tree)
					foreach (MonoBehaviour mb in Behaviours(t.gameObject))
						Retire(mb);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				foreach (Transform t in tree)
				{
					foreach (Component part in t.gameObject.components)
						part.destroyed = true;
					t.gameObject.destroyed = true;
					scene.Remove(t.gameObject);
				}
			}
			else if (c != null && !(c is Transform))
			{
				if (c is MonoBehaviour)
					Retire((MonoBehaviour)c);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else if (c == null)
				o.destroyed = true;
		}

		// Instantiate: a deep copy of the tree; fields that point inside it point into the copy.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null)
				return (Object)CopyPlain(original, new Dictionary<object, object>());
			hold++;
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = null;
			try
			{
				foreach (Transform t in source.transform.AllInTree())
				{
					GameObject from = t.gameObject;
					GameObject copy = new GameObject(t == source.transform ? from.name + "(Clone)" : from.name);
					copy.tag = from.tag;
					copy.layer = from.layer;
					copy.SetActive(from.activeSelf);
					map[from] = copy;
					map[from.transform] = copy.transform;
					pairs.Add(new KeyValuePair<Component, Component>(from.transform, copy.transform));
					if (t == source.transform)
						root = copy;
					else
						copy.transform.SetParent((Transform)map[t.parent], false);
					foreach (Component c in from.components)
					{
						if (c is Transform)
							continue;
						Component made = (Component)Activator.CreateInstance(c.GetType(), true);
						copy.Attach(made);
						map[c] = made;
						pairs.Add(new KeyValuePair<Component, Component>(c, made));
					}
				}
				foreach (KeyValuePair<Component, Component> p in pairs)
					CopyFields(p.Key, p.Value, map);
				if (position.HasValue)
					root.transform.position = position.Value;
				if (rotation.HasValue)
					root.transform.rotation = rotation.Value;
			}
			finally
			{
				hold--;
			}
			if (hold == 0 && InScene(root))
				foreach (Transform t in root.transform.AllInTree())
					if (t.gameObject.activeInHierarchy)
						Wake(t.gameObject);
			return (Object)map[original];
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
				return false;
			return f.IsPublic || f.DeclaringType.Assembly == typeof(Engine).Assembly || f.IsDefined(typeof(SerializeField), false);
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Serialized(f))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object CopyPlain(object from, Dictionary<object, object> map)
		{
			object to = Activator.CreateInstance(from.GetType(), true);
			map[from] = to;
			CopyFields(from, to, map);
			return to;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			object mapped;
			// Within one Instantiate, two fields that point to the same serializable plain object
			// keep sharing a single copy, because the map remembers it. Unity's serializer does
			// not keep such shared references: each field gets its own separate copy.
			if (map.TryGetValue(v, out mapped))
				return mapped;
			if (v is Object)
				return v;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in (IList)v)
					list.Add(Remap(item, map));
				return list;
			}
			if (v.GetType().IsDefined(typeof(SerializableAttribute), false) && !(v.GetType().Namespace ?? "").StartsWith("System"))
				return CopyPlain(v, map);
			return v;
		}

		// Invoke and InvokeRepeating, on scaled time.
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = mb, method = method, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.owner == (object)mb && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method) { return invokes.Exists(i => i.owner == (object)mb && i.method == method); }

		// Coroutines run until their first yield at once, then resume after Update.
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			Coroutine co = new Coroutine { owner = mb, method = method };
			co.stack.Push(routine);
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb, string method)
		{
			foreach (Coroutine co in coroutines.FindAll(c => c.owner == (object)mb && (method == null || c.method == method)))
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.done || co.owner.destroyed)
				return false;
			object w = co.waitingOn;
			if (w is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame)
				return false;
			if (w is WaitForSeconds)
				return Time.time >= co.resumeAt;
			if (w is Coroutine)
				return ((Coroutine)w).done;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			return Time.frameCount > co.resumeFrame;
		}

		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
					co.stack.Clear();
					break;
				}
				if (co.owner.destroyed || co.done)
					break;
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				co.waitingOn = y;
				co.resumeFrame = Time.frameCount;
				if (y is WaitForSeconds)
					co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
			// A coroutine that waited for this one goes on at once, as in Unity.
			foreach (Coroutine waiting in coroutines.FindAll(c => c.waitingOn == co))
				Advance(waiting);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed)
					coroutines.Remove(co);
				else if (Ready(co, endOfFrame))
					Advance(co);
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene)
				if (!go.destroyed)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).live)
							list.Add((MonoBehaviour)c);
			return list;
		}

		static void Each(string message, bool startFirst)
		{
			if (startFirst)
				foreach (MonoBehaviour mb in Live())
					if (mb.live && !mb.started)
					{
						mb.started = true;
						Call(mb, "Start");
					}
			if (message != null)
				foreach (MonoBehaviour mb in Live())
					if (mb.live)
						Call(mb, message);
		}

		// One frame of the player loop.
		public static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			Each(null, true);
			Time.FixedSteps(() =>
			{
				Each("FixedUpdate", true);
				Physics.Step(SceneObjects());
			});
			Each("Update", true);
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || Time.time < i.due)
					continue;
				if (i.owner.destroyed)
				{
					invokes.Remove(i);
					continue;
				}
				if (i.repeat > 0)
					i.due += i.repeat;
				else
					invokes.Remove(i);
				if (i.owner.gameObject.activeInHierarchy || i.repeat <= 0)
					Call(i.owner, i.method);
			}
			RunCoroutines(false);
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is ITicking && !c.destroyed)
							((ITicking)c).Tick(Time.deltaTime);
			Each("LateUpdate", false);
			GUI.BeginFrame();
			Each("OnGUI", false);
			GUI.EndFrame();
			RunCoroutines(true);
			EndFrame();
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++)
				Frame();
		}

		static void EndFrame()
		{
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (Time.time >= d.Value)
				{
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
			// An async load waits at 0.9 while its scene activation is held back, as Unity's does.
			if (pendingOperation != null && !pendingOperation.allowSceneActivation)
				pendingOperation.progress = 0.9f;
			else if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		internal static void RequestLoad(string name, AsyncOperation operation)
		{
			if (SceneIndex(name) < 0)
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.\nTo add a level to the build settings use the menu File->Build Settings...");
				return;
			}
			pendingLevel = name;
			pendingOperation = operation;
		}

		static void Load(string name)
		{
			foreach (GameObject go in scene.ToArray())
				if (!go.destroyed && !go.persistent && go.transform.parent == null)
					DestroyNow(go);
			doomed.RemoveAll(d => d.Key.destroyed);
			int index = SceneIndex(name);
			hold++;
			try
			{
				builders[index].Value();
			}
			finally
			{
				hold--;
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			if (pendingOperation != null)
			{
				pendingOperation.isDone = true;
				pendingOperation.progress = 1;
			}
			pendingOperation = null;
			WakePending();
			foreach (MonoBehaviour mb in Live())
				Call(mb, "OnLevelWasLoaded", index);
		}
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// Ready has no case for this instruction, so a coroutine that yields it is treated like one
	/// that yields null: it resumes after Update on the next frame. Unity resumes it after the next
	/// FixedUpdate instead.
	/// </summary>
	public class WaitForFixedUpdate : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation = true;
		public int priority;
	}
}
