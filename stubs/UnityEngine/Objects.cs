// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, MonoBehaviour,
// colliders, renderers and animations. Scripts are called by name through reflection, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object o) { if (Alive(o)) Engine.destroying.Add(o); }
		public static void DontDestroyOnLoad(Object o) { GameObject go = o as GameObject ?? ((Component)o).gameObject; go.transform.Root().gameObject.kept = true; }

		/// <summary>Builds a fresh instance of a prefab that the host registered, at the given place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Prefab prefab = original as Prefab;
			// Only a live Prefab can be instantiated here: any other original, a GameObject
			// included, throws the null-object message, unlike Unity, which clones any Object.
			if (!prefab) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = Engine.Build(() => prefab.build());
			go.name = prefab.name + "(Clone)";
			go.transform.position = position;
			go.transform.rotation = rotation;
			Engine.Wake(go);
			return go;
		}
	}

	/// <summary>What Resources.Load returns for a prefab: the host's builder of one instance.</summary>
	public class Prefab : Object
	{
		public Func<GameObject> build;
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>An inactive object gets no calls and loses its coroutines; activated, it wakes.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !Engine.building) Engine.Wake(this);
			else Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>Calls every script on the object that has a method of that name, private ones included.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= b.Call(methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A name that holds slashes is compared whole here, unlike Unity, which reads it as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Vector3 worldPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>World position; moving a transform moves its children with it.</summary>
		public Vector3 position
		{
			get { return worldPosition; }
			set { Vector3 d = value - worldPosition; worldPosition = value; foreach (Transform c in children) c.position += d; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return parentTransform; }
			set { if (parentTransform != null) parentTransform.children.Remove(this); parentTransform = value; if (value != null) value.children.Add(this); }
		}

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}

	public class Behaviour : Component { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; offsets.TryGetValue(propertyName, out v); return v; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Reads get this field itself, with its one shared Material, unlike Unity, whose getter
		/// returns a new array of per-renderer copies.
		/// </summary>
		public Material[] materials = { new Material() };
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Only logs the clip name: unlike Unity, no clip plays, so nothing fades in or changes
		/// over time.
		/// </summary>
		public void CrossFade(string animation) { Engine.Output("animation: " + name + " plays " + animation); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls this script's method of that name, with the argument where it takes one.</summary>
		internal bool Call(string methodName, object arg = null)
		{
			MethodInfo m = Method(methodName);
			if (m == null) return false;
			try { m.Invoke(this, Arguments(m, arg)); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		static object[] Arguments(MethodInfo m, object arg) { return m.GetParameters().Length == 0 ? null : new[] { arg }; }

		internal MethodInfo Method(string methodName)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Runs the coroutine up to its first yield at once, as the engine does.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Method(methodName);
			return StartCoroutine((IEnumerator)m.Invoke(this, Arguments(m, value)));
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time }); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		internal void Step()
		{
			if (!routine.MoveNext()) { Engine.routines.Remove(this); return; }
			WaitForSeconds w = routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds, a nested Coroutine included, only waits until
			// the current time, unlike Unity, which waits for a nested coroutine to end.
			resumeAt = w == null ? Time.time : Time.time + w.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
