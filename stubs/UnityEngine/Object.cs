// Stand-in for the Unity 4 engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): not the engine. The scene, lookups, Instantiate and Destroy follow the rules of
// the project's DESIGN.md and are written from the game's callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get
			{
				Component c = this as Component;
				return c != null && (object)c.go != null ? c.go.name : objectName;
			}
			set
			{
				Component c = this as Component;
				if (c != null && (object)c.go != null) c.go.name = value;
				else objectName = value;
			}
		}

		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o)
		{
			if (o != null && !(o is Object)) return false;
			return this == (Object)o;
		}

		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Scene.Instantiate(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Scene.Instantiate(original, position, rotation);
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) Scene.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).go : null);
			if (go != null) go.transform.root.go.keepOnLoad = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are gathered in this stub, so asking for typeof(GameObject) gives an
			// empty array, unlike Unity, which also returns active GameObjects.
			List<Component> found = new List<Component>();
			foreach (GameObject go in Scene.Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		string objectTag = "Untagged";

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool withTransform)
		{
			this.name = name;
			if (withTransform) Attach(new Transform());
			Scene.objects.Add(this);
		}

		/// <summary>
		/// Any string is taken in this stub; Unity throws when the tag is not defined in the
		/// project's tag list.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parentTransform;
				return activeSelf && !destroyed && !isAsset && (p == null || p.go.activeInHierarchy);
			}
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Scene.AwakeTree(this);
		}

		// The host adds components when it builds a scene; they wake before the next frame.
		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, which calls Awake inside AddComponent on an active object, nothing
			// here runs the new component's Awake at this point.
			T c = new T();
			Attach(c);
			Serializer.FillEmpty(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
		}

		public Component GetComponent(Type type) { return Lookup.First(this, type); }
		public T GetComponent<T>() where T : Component { return (T)Lookup.First(this, typeof(T)); }
		public Component GetComponent(string type) { return Lookup.First(this, Lookup.TypeNamed(type)); }
		public Component GetComponentInChildren(Type type) { return Lookup.InChildren(this, type); }
		public Component[] GetComponentsInChildren(Type type) { return Lookup.AllInChildren(this, type).ToArray(); }

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public void SendMessage(string methodName) { Messages.Send(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value, true); }

		// Active objects only; a name that holds no object as a whole is a path "A/B" down from A.
		public static GameObject Find(string name)
		{
			string[] path = name.Trim('/').Split('/');
			foreach (GameObject go in Scene.Live())
				if (go.activeInHierarchy && go.name == name) return go;
			foreach (GameObject go in Scene.Live())
			{
				if (!go.activeInHierarchy || go.name != path[0]) continue;
				Transform t = go.transform;
				for (int i = 1; i < path.Length && t != null; i++) t = t.FindChild(path[i]);
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Scene.Live())
				if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Scene.Live())
				if (go.activeInHierarchy && go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }

		// Unity 4: the whole GameObject's flag.
		public bool active { get { return go.active; } set { go.active = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() where T : Component { return (T)go.GetComponentInChildren(typeof(T)); }
		public Component[] GetComponentsInChildren(Type type) { return go.GetComponentsInChildren(type); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Lookup.AllInChildren(go, typeof(T)).ConvertAll(c => (T)c).ToArray();
		}

		public AudioSource audio { get { return go.audio; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public Animation animation { get { return go.animation; } }
		public Renderer renderer { get { return go.renderer; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Light light { get { return go.light; } }
		public Collider collider { get { return go.collider; } }
		public GUIText guiText { get { return go.guiText; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }

		// Runtime state that a clone starts without.
		internal virtual void OnCloned() { }
	}

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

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

		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 q = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x != 0 ? q.x / s.x : 0, s.y != 0 ? q.y / s.y : 0, s.z != 0 ? q.z / s.z : 0);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(ps.x != 0 ? s.x / ps.x : s.x, ps.y != 0 ? s.y / ps.y : s.y, ps.z != 0 ? s.z / ps.z : s.z);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		// A direct child by name, or a path "A/B"; inactive children too.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (!c.go.destroyed && c.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform Find(string name) { return FindChild(name); }

		internal bool IsChildOf(Transform ancestor)
		{
			for (Transform t = this; t != null; t = t.parentTransform)
				if (t == ancestor) return true;
			return false;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void DetachChildren()
		{
			foreach (Transform c in children.ToArray()) c.parent = null;
		}

		public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		internal override void OnCloned()
		{
			parentTransform = null;
			children = new List<Transform>();
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

		internal override void OnCloned()
		{
			awoken = false;
			started = false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.Call(this, methodName, value, value != null, false) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Coroutines.invokes.Add(new Coroutines.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() { Coroutines.invokes.RemoveAll(i => i.owner == this); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object waitFor;
		internal float resumeAt;
		internal int steppedFrame;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The attribute does nothing in this stub; in Unity, adding the marked class with
		/// AddComponent also adds the required component when the object lacks it.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}
}
