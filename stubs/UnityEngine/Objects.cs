// Plain stand-in for the Unity engine, not the engine: objects, components and behaviours.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// Clones a GameObject with its components and children, as the engine does.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// A Component passed in throws here, unlike Unity, which clones its object and returns
			// the copied component.
			GameObject clone = ((GameObject)original).Clone();
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// Takes effect at the end of the frame in which t seconds have passed.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { PlayerLoop.destroys.Add((obj, Time.time + t)); }

		// A destroyed object compares equal to null, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a || !b) ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene, children included; an object left out of it is an asset (a prefab).
		public static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool active { get { return activeInHierarchy; } }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public static GameObject FindWithTag(string tag) { return scene.Find(g => g.tag == tag && g.activeInHierarchy); }

		internal GameObject Clone()
		{
			GameObject go = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Clone().transform.Attach(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		// Calls the method on every behaviour of this object that has it.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in gameObject.components.ToArray())
				if (c is MonoBehaviour b && b.Call(methodName, value))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Application.report("SendMessage " + methodName + " has no receiver!");
		}

		internal Component Copy()
		{
			// A shallow copy: fields keep pointing at the original's arrays and at objects in the
			// original hierarchy, whereas Unity gives the clone its own copies of serialized
			// arrays and points references inside the cloned hierarchy at the clones.
			Component copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour b) b.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public void Invoke(string methodName, float time) { PlayerLoop.invokes.Add((this, methodName, Time.time + time)); }
		public bool IsInvoking(string methodName) { return PlayerLoop.invokes.Exists(i => i.behaviour == this && i.method == methodName); }

		// Calls a message method of the script, private ones too; false when it has none.
		internal bool Call(string method, object arg, out object result)
		{
			result = null;
			if (!methods.TryGetValue((GetType(), method), out MethodInfo m))
				methods[(GetType(), method)] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			result = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
			return true;
		}
		internal bool Call(string method, object arg = null) { return Call(method, arg, out _); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
