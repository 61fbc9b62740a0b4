// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): the members the game's scripts call, kept in the world that
// Engine runs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed, dying;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static Object FindObjectOfType(Type type)
		{
			return Engine.world.Where(g => g.Live && g.activeInHierarchy)
				.SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c) && !c.dying);
		}

		public static void Destroy(Object obj)
		{
			if (obj != null && !obj.destroyed) obj.dying = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.persistent = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent, selfActive = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.world.Add(this);
			transform = AddComponent<Transform>();
		}

		internal bool Live { get { return !destroyed && !dying; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }
		public void SetActive(bool value) { selfActive = value; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage(string methodName) { Send(methodName, false, null); }
		public void SendMessage(string methodName, object value) { Send(methodName, true, value); }

		internal void Send(string methodName, bool hasValue, object value, bool required = true)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				var method = Engine.Method(script.GetType(), methodName, 1) ?? Engine.Method(script.GetType(), methodName, 0);
				if (method == null) continue;
				received = true;
				if (method.GetParameters().Length == 0) { Engine.Call(method, script); continue; }
				Type p = method.GetParameters()[0].ParameterType;
				if (!hasValue || !(value == null ? !p.IsValueType : p.IsInstanceOfType(value)))
				{
					Debug.LogError("Failed to call function " + methodName + " of class " + script.GetType().Name
						+ ": the value " + (value ?? "null") + " does not fit its parameter " + p.Name);
					continue;
				}
				Engine.Call(method, script, value);
			}
			if (!received && required)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			return Engine.world.FirstOrDefault(g => g.Live && g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.world.Where(g => g.Live && g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { script = this, method = methodName, due = Time.time + time });
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 local;
		internal readonly List<Transform> children = new List<Transform>();

		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			// World position here is the parent's world position plus the local offset, with no
			// parent rotation or scale applied, unlike Unity, where a parent's rotation and scale
			// also shape where a child sits in the world.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Only the position and rotation are undone here, unlike Unity, whose
		/// InverseTransformPoint also divides out the transform's scale.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 point) { return rotation.Inverse() * (point - position); }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}
}
