// Stand-in for the Unity 4 engine's runtime (scene list, Instantiate, messages, coroutines): not the engine.
// Written from the game's callers and the rules of the project's DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

		internal static List<GameObject> Live()
		{
			return objects.FindAll(go => !go.destroyed);
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform c in root.transform.children.ToArray())
				foreach (GameObject go in Tree(c.go)) yield return go;
		}

		internal static void AwakeTree(GameObject root)
		{
			if (!root.activeInHierarchy) return;
			foreach (GameObject go in Tree(root))
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && !b.awoken)
						{
							b.awoken = true;
							Messages.Call(b, "Awake", null, false);
						}
					}
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (source == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			foreach (Object o in map.Values)
				if (o is Component) Serializer.Remap((Component)o, map);
			clone.name = source.name + "(Clone)";
			Transform t = clone.transform;
			t.localPos = source.transform.position;
			t.localRot = source.transform.rotation;
			t.localScl = source.transform.lossyScale;
			if (position.HasValue) t.localPos = position.Value;
			if (rotation.HasValue) t.localRot = rotation.Value;
			AwakeTree(clone);
			return original is Component ? map[original] : clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(source.name, false);
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			map[source] = clone;
			foreach (Component c in source.components)
			{
				Component copy = Serializer.Copy(c);
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
			{
				if (child.go.destroyed) continue;
				GameObject cc = CloneTree(child.go, map);
				cc.transform.parentTransform = clone.transform;
				clone.transform.children.Add(cc.transform);
			}
			return clone;
		}

		// Objects whose time has come are destroyed at the end of the frame.
		internal static void ProcessDestroys()
		{
			List<KeyValuePair<Object, float>> due = destroyQueue.FindAll(e => e.Value <= Time.time);
			destroyQueue.RemoveAll(e => e.Value <= Time.time);
			foreach (KeyValuePair<Object, float> e in due) DestroyNow(e.Key);
		}

		/// <summary>
		/// Destroying sends no OnDisable or OnDestroy to the object's scripts, unlike Unity.
		/// Destroying a Transform is ignored here without a message, where Unity refuses it with an
		/// error.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o)) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				Transform p = go.transform.parentTransform;
				if (p != null) p.children.Remove(go.transform);
				foreach (GameObject g in Tree(go))
				{
					g.destroyed = true;
					foreach (Component k in g.components) k.destroyed = true;
				}
			}
			else if (c != null && !(c is Transform))
			{
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else if (c == null) o.destroyed = true;
		}

		internal static void Clear(bool all)
		{
			foreach (GameObject go in Live())
				if (all || !go.transform.root.go.keepOnLoad) DestroyNow(go);
			objects.RemoveAll(go => go.destroyed);
			destroyQueue.RemoveAll(e => Object.IsNull(e.Key));
		}
	}

	// What the engine's serializer does: fresh scripts get their public fields, empty containers stand for null.
	internal static class Serializer
	{
		static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		static bool IsScript(Component c) { return c is MonoBehaviour; }

		static bool Serialized(FieldInfo f)
		{
			Type t = f.FieldType;
			// Only public fields count here. Unity also serializes private fields marked
			// SerializeField, so such fields start at their defaults in a clone made here.
			return f.IsPublic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && t != typeof(object) && !t.IsInterface
				&& !typeof(Delegate).IsAssignableFrom(t) && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>));
		}

		internal static void FillEmpty(Component c)
		{
			if (!IsScript(c)) return;
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (!Serialized(f) || f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				// Only strings, arrays and lists are filled. A null field of a [Serializable]
				// class stays null here, though Unity's serializer gives it a new instance.
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		internal static Component Copy(Component c)
		{
			Component copy;
			if (IsScript(c))
			{
				copy = (Component)Activator.CreateInstance(c.GetType(), true);
				foreach (FieldInfo f in Fields(c.GetType()))
					if (Serialized(f)) f.SetValue(copy, Duplicate(f.GetValue(c)));
				((Behaviour)copy).enabled = ((Behaviour)c).enabled;
			}
			else
			{
				copy = (Component)c.ShallowCopy();
				copy.OnCloned();
			}
			copy.destroyed = false;
			return copy;
		}

		static object Duplicate(object v)
		{
			Array a = v as Array;
			if (a != null) return a.Clone();
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), l);
			// Any other value passes as it is, and arrays and lists are copied only one level
			// deep. So an instance of a [Serializable] class ends up shared between the original
			// and the clone, where Unity's Instantiate gives the clone its own copy.
			return v;
		}

		// References into the cloned tree move to the clones.
		internal static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "go" && t == typeof(Component)) continue;
					object v = f.GetValue(c);
					Object o = v as Object;
					Object mapped;
					if (o != null && map.TryGetValue(o, out mapped)) f.SetValue(c, mapped);
					IList list = v as IList;
					if (list != null && !(list is Array && ((Array)list).IsReadOnly))
						for (int i = 0; i < list.Count; i++)
						{
							Object e = list[i] as Object;
							if (e != null && map.TryGetValue(e, out mapped)) list[i] = mapped;
						}
				}
		}
	}

	internal static class Lookup
	{
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		// A component class by name, from every loaded assembly; the engine's own built-ins it lacks give null.
		internal static Type TypeNamed(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null && typeof(Component).IsAssignableFrom(t))
				{
					types[name] = t;
					return t;
				}
			}
			return null;
		}

		internal static Component First(GameObject go, Type type)
		{
			if (type == null) return null;
			foreach (Component c in go.components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		internal static Component InChildren(GameObject go, Type type)
		{
			List<Component> all = AllInChildren(go, type);
			return all.Count > 0 ? all[0] : null;
		}

		internal static List<Component> AllInChildren(GameObject root, Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Scene.Tree(root))
				if (go.activeInHierarchy || go.isAsset)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && !c.destroyed) found.Add(c);
			return found;
		}
	}

	internal static class Messages
	{
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (cache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod
						&& !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			return cache[key] = list.ToArray();
		}

		internal static bool Has(Component c, string name) { return Methods(c.GetType(), name).Length > 0; }

		// Calls the method by name with zero or one argument; an IEnumerator result starts as a coroutine.
		internal static object Call(Component c, string name, object arg, bool hasArg, bool startRoutine = true)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			if (ms.Length == 0) return null;
			MethodInfo m = null;
			if (hasArg) m = Array.Find(ms, x => x.GetParameters().Length == 1 && Accepts(x.GetParameters()[0].ParameterType, arg));
			if (m == null) m = Array.Find(ms, x => x.GetParameters().Length == 0);
			if (m == null) m = ms[0];
			object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { Convert(arg, m.GetParameters()[0].ParameterType) };
			object result;
			try
			{
				result = m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Host.ReportError(e.InnerException);
				return null;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null && startRoutine && c is MonoBehaviour) Coroutines.Start((MonoBehaviour)c, routine);
			return result;
		}

		static bool Accepts(Type t, object arg)
		{
			if (arg == null) return !t.IsValueType;
			return t.IsInstanceOfType(arg) || (t.IsPrimitive && arg.GetType().IsPrimitive);
		}

		static object Convert(object arg, Type t)
		{
			if (arg == null || t.IsInstanceOfType(arg)) return arg ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
			if (t.IsPrimitive && arg.GetType().IsPrimitive) return System.Convert.ChangeType(arg, t);
			return t.IsValueType ? Activator.CreateInstance(t) : null;
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && Has(c, name))
				{
					received = true;
					Call(c, name, arg, hasArg);
				}
			if (!received) Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		// An engine message: to every script of the object; Update-type messages only to enabled ones.
		internal static void Engine(GameObject go, string name, object arg, bool enabledOnly)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed || (enabledOnly && !b.enabled) || !go.activeInHierarchy) continue;
				if (Has(b, name)) Call(b, name, arg, arg != null);
			}
		}
	}

	internal static class Coroutines
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due;
			internal float rate;
		}

		internal static List<Coroutine> running = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				co.done = true;
				return co;
			}
			Step(co);
			if (!co.done) running.Add(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.steppedFrame = Host.frameCount;
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Host.ReportError(e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			co.waitFor = co.routine.Current;
			WaitForSeconds w = co.waitFor as WaitForSeconds;
			if (w != null) co.resumeAt = Time.time + w.seconds;
		}

		static bool Ready(Coroutine co)
		{
			if (co.waitFor is WaitForSeconds) return Time.time >= co.resumeAt;
			Coroutine inner = co.waitFor as Coroutine;
			if (inner != null) return inner.done;
			// Any other yielded value resumes on the next frame here, including WaitForEndOfFrame
			// and WaitForFixedUpdate. Unity resumes those at the end of the same frame or after
			// the next fixed step.
			return true;
		}

		// Resumes each coroutine whose wait is over; they end with their object.
		internal static void Update()
		{
			foreach (Coroutine co in running.ToArray())
			{
				if (co.done) continue;
				if (Object.IsNull(co.owner) || !co.owner.go.activeInHierarchy)
				{
					co.done = true;
					continue;
				}
				if (co.steppedFrame != Host.frameCount && Ready(co)) Step(co);
			}
			running.RemoveAll(co => co.done);
			foreach (Invocation i in invokes.ToArray())
			{
				if (Object.IsNull(i.owner))
				{
					invokes.Remove(i);
					continue;
				}
				if (Time.time < i.due || !i.owner.go.activeInHierarchy) continue;
				i.due = Time.time + i.rate;
				if (i.rate <= 0) invokes.Remove(i);
				Messages.Call(i.owner, i.method, null, false);
			}
		}
	}
}
