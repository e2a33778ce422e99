// Stand-in for UnityEngine 4.x objects: Object (fake null after Destroy, Instantiate as a deep copy),
// GameObject, Component, Behaviour, MonoBehaviour and Transform. Their life and messages are run by
// the engine loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		[NonSerialized] internal int id = nextId++;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID() { return id; }
		/// <summary>
		/// The type is shown by its bare name, as in "Cube (GameObject)", while Unity puts the
		/// namespace in, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return id; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object o) { Destroy(o, 0); }
		public static void Destroy(Object o, float t) { if (o != null) Engine.ScheduleDestroy(o, t); }
		public static void DestroyImmediate(Object o) { if (o != null) Engine.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (go != null)
				go.transform.root.gameObject.persistent = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			// The array is of the type asked for, so "as T[]" works on it as in Unity.
			Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(typed);
			return typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool persistent, prefab, awakened;
		[NonSerialized] Transform trans;
		bool activeFlag = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			Attach(trans);
			Engine.Register(this);
		}
		public GameObject(string name, params Type[] types) : this(name)
		{
			foreach (Type t in types)
				AddComponent(t);
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			c.name = name;
			components.Add(c);
		}

		public override string name
		{
			get { return base.name; }
			set { base.name = value; if (components != null) foreach (Component c in components) c.name = value; }
		}
		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy { get { return activeFlag && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); } }
		public bool isStatic;

		public void SetActive(bool value)
		{
			if (value == activeFlag)
				return;
			bool was = activeInHierarchy;
			activeFlag = value;
			if (was != activeInHierarchy)
				Engine.ActivationChanged(this, !was);
		}

		/// <summary>
		/// A tag that is not defined simply compares unequal in this stub, unlike Unity, which
		/// throws for a tag missing from the tag list.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.ComponentAdded(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null)
			{
				Debug.LogError("Can't add script behaviour " + className + ". The script class can't be found.");
				return null;
			}
			return AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string typeName)
		{
			foreach (Component c in components)
				if (c.GetType().Name == typeName)
					return c;
			return null;
		}
		public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }
		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }

		public Component GetComponentInChildren(Type type)
		{
			foreach (Transform t in trans.AllInTree())
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(type) != null)
					return t.gameObject.GetComponent(type);
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			foreach (Transform t in trans.AllInTree())
				if (includeInactive || t.gameObject.activeInHierarchy)
					list.AddRange(t.gameObject.GetComponents(type));
			return list.ToArray();
		}
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = trans; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(type) != null)
					return t.gameObject.GetComponent(type);
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.Send(new[] { this }, methodName, value, options);
		}
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			List<GameObject> chain = new List<GameObject>();
			for (Transform t = trans; t != null; t = t.parent)
				chain.Add(t.gameObject);
			Engine.Send(chain, methodName, value, options);
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.Send(trans.AllInTree().ConvertAll(t => t.gameObject), methodName, value, options);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject go in Engine.SceneObjects())
					if (go.transform.parent == null && go.name == parts[0] && go.activeInHierarchy)
					{
						Transform t = go.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy)
							return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in Engine.SceneObjects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, and so null from
		/// FindGameObjectWithTag, unlike Unity, which throws for such a tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects().FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(string typeName) { return owner.GetComponent(typeName); }
		public Component[] GetComponents(Type type) { return owner.GetComponents(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return owner.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public Component GetComponentInParent(Type type) { return owner.GetComponentInParent(type); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { owner.SendMessageUpwards(methodName); }
		public void SendMessageUpwards(string methodName, object value) { owner.SendMessageUpwards(methodName, value); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { owner.SendMessageUpwards(methodName, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { owner.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { owner.BroadcastMessage(methodName, value); }
		/// <summary>
		/// Component here has no BroadcastMessage overload taking only a name and
		/// SendMessageOptions, unlike Unity's Component, which has one.
		/// </summary>
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { owner.BroadcastMessage(methodName, value, options); }

		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Collider collider { get { return owner.collider; } }
		public Camera camera { get { return owner.camera; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public GUIText guiText { get { return owner.guiText; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public Light light { get { return owner.light; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
					return;
				isEnabled = value;
				Engine.EnabledChanged(this, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started, live;
		public bool useGUILayout = true;

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		internal Vector3 localPos = Vector3.zero, localScl = Vector3.one;
		internal Quaternion localRot = Quaternion.identity;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		/// <summary>
		/// Only world position and rotation are restored. localScale is left as it was, whereas
		/// Unity also rescales it to keep the world scale. A new parent that lies under this
		/// transform is not refused here, unlike Unity, which does not allow a transform to become
		/// its own ancestor.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			if (wasActive != gameObject.activeInHierarchy)
				Engine.ActivationChanged(gameObject, !wasActive);
		}
		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTransform) if (t == p) return true; return false; }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		/// <summary>
		/// The tree is listed breadth-first: this transform, then its children, then grandchildren.
		/// GetComponentInChildren and GetComponentsInChildren therefore search in that order, while
		/// Unity walks the hierarchy depth-first.
		/// </summary>
		internal List<Transform> AllInTree()
		{
			List<Transform> list = new List<Transform> { this };
			for (int i = 0; i < list.Count; i++)
				list.AddRange(list[i].children);
			return list;
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.Self ? TransformDirection(v) : v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self)
				localRot = localRot * q;
			else
				rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space space)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (space == Space.Self)
				localRot = localRot * q;
			else
				rotation = q * rotation;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { LookAt(point, Vector3.up); }
		public void LookAt(Vector3 point, Vector3 up)
		{
			Vector3 d = point - position;
			if (d.sqrMagnitude > 1e-10f)
				rotation = Quaternion.LookRotation(d, up);
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
}
