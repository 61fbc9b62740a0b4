// Stand-in for the Unity engine's player loop: the host handle (no Unity type) that keeps the
// world, the scene registry, the frame loop, input, contacts and the frame's draw list, so that
// a console host or a test can do Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameLength = 0.02f;

		internal class Pending { public MonoBehaviour script; public string method; public float due; public IEnumerator routine; public int frame; }
		class Contact { public GameObject a, b; public bool trigger, stay; }

		internal static readonly List<GameObject> world = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Pending> coroutines = new List<Pending>();
		static readonly List<Contact> contacts = new List<Contact>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();
		static readonly HashSet<int> lifted = new HashSet<int>();
		internal static string pendingLevel;
		internal static bool mouseHeld, mouseWasHeld;
		internal static int frameCount;

		/// <summary>What the GUI stand-in was asked to draw in the last frame.</summary>
		public static readonly List<DrawItem> DrawList = new List<DrawItem>();
		/// <summary>Every Debug.Log and Debug.LogError line since Reset.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Every line the stand-ins printed to standard output since Reset (sound, ads, OpenURL).</summary>
		public static readonly List<string> Output = new List<string>();
		/// <summary>How many times Resources.UnloadUnusedAssets was called since Reset.</summary>
		public static int UnloadCount;

		public struct DrawItem
		{
			public string kind, text, style, texture;
			public Rect rect;
			public bool value;
			public override string ToString()
			{
				return kind + " " + rect + (text != null ? " text=\"" + text + "\"" : "") + (style != null ? " style=" + style : "")
					+ (texture != null ? " texture=" + texture : "") + (kind == "Toggle" ? " value=" + value : "");
			}
		}

		public static void Reset()
		{
			world.Clear(); invokes.Clear(); coroutines.Clear(); contacts.Clear(); fingers.Clear(); lifted.Clear();
			DrawList.Clear(); Log.Clear(); Output.Clear(); UnloadCount = 0;
			pendingLevel = null; mouseHeld = mouseWasHeld = false; frameCount = 0;
			Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); GUI.Reset(); AdsManager.Reset();
			Screen.width = 1280; Screen.height = 800;
			Application.platform = RuntimePlatform.LinuxPlayer; Application.isPlaying = true;
			Application.loadedLevelName = "";
		}

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }
		public static bool HasScene(string name) { return scenes.ContainsKey(name); }

		internal static void Print(string line) { Output.Add(line); Console.WriteLine(line); }

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				methods[key] = found;
			}
			return found;
		}

		internal static object Call(MethodInfo method, object target, params object[] args)
		{
			try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}

		static bool Runs(MonoBehaviour s) { return s.gameObject.Live && !s.dying && s.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Scripts()
		{
			return world.Where(g => g.Live && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour s in Scripts())
			{
				MethodInfo m = Method(s.GetType(), message, 0);
				if (m != null && Runs(s)) Call(m, s);
			}
		}

		/// <summary>
		/// Awake waits here for the next Frame, unlike Unity, which calls it as soon as the object
		/// is loaded or instantiated.
		/// </summary>
		static void Awaken(MonoBehaviour s)
		{
			if (s.awoken || !Runs(s)) return;
			s.awoken = true;
			MethodInfo m = Method(s.GetType(), "Awake", 0);
			if (m != null) Call(m, s);
		}

		internal static void StartCoroutine(MonoBehaviour s, IEnumerator routine)
		{
			var c = new Pending { script = s, routine = routine };
			if (Advance(c)) coroutines.Add(c);
		}

		static bool Advance(Pending c)
		{
			if (!c.routine.MoveNext()) return false;
			c.frame = frameCount;
			c.due = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			return true;
		}

		/// <summary>Runs one frame of fixed length, in Unity's order of calls.</summary>
		public static void Frame()
		{
			if (pendingLevel != null) LoadPending();
			frameCount++;
			Time.Advance(FrameLength);
			Input.BeginFrame();
			foreach (MonoBehaviour s in Scripts()) Awaken(s);
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts().Where(s => !s.started && Runs(s)).ToList()).Count > 0)
			foreach (MonoBehaviour s in fresh)
			{
				Awaken(s);
				if (s.started || !Runs(s)) continue;
				s.started = true;
				MethodInfo m = Method(s.GetType(), "Start", 0);
				if (m != null && Call(m, s) is IEnumerator routine) StartCoroutine(s, routine);
			}
			foreach (Pending p in invokes.Where(p => p.due <= Time.time).ToList())
			{
				invokes.Remove(p);
				MethodInfo m = Method(p.script.GetType(), p.method, 0);
				if (m != null && Runs(p.script)) Call(m, p.script);
			}
			// FixedUpdate runs exactly once a frame here, with the fixed 0.02 s step; Unity runs
			// it zero or more times a frame to keep pace with its fixed timestep.
			Each("FixedUpdate");
			foreach (Contact c in contacts.ToList())
			{
				if (!c.a.Live || !c.b.Live) { contacts.Remove(c); continue; }
				// A collision here sends only OnCollisionEnter, once, and then drops the contact;
				// Unity also sends OnCollisionStay and OnCollisionExit.
				if (!c.trigger)
				{
					contacts.Remove(c);
					c.a.Send("OnCollisionEnter", true, new Collision(c.b), false);
					c.b.Send("OnCollisionEnter", true, new Collision(c.a), false);
				}
				else
				{
					// Only the trigger object gets OnTriggerEnter or OnTriggerStay here; Unity
					// sends these messages to both objects.
					c.a.Send(c.stay ? "OnTriggerStay" : "OnTriggerEnter", true, c.b.GetComponent<Collider>(), false);
					c.stay = true;
				}
			}
			Each("Update");
			foreach (Pending c in coroutines.ToList())
			{
				if (!Runs(c.script)) { if (!c.script.gameObject.Live || c.script.dying) coroutines.Remove(c); continue; }
				if (c.frame == frameCount || Time.time < c.due) continue;
				if (!Advance(c)) coroutines.Remove(c);
			}
			Each("LateUpdate");
			DrawList.Clear();
			// OnGUI runs once a frame here; Unity calls it once per GUI event, layout and repaint
			// included, so it can run several times a frame.
			Each("OnGUI");
			foreach (GameObject g in world.ToList())
				if (g.dying) DestroyNow(g);
				else foreach (Component c in g.components.Where(c => c.dying).ToList()) { g.components.Remove(c); c.destroyed = true; }
			if (pendingLevel != null) LoadPending();
			Input.EndFrame();
		}

		static void DestroyNow(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			world.Remove(g);
			invokes.RemoveAll(p => p.script.gameObject == g);
			coroutines.RemoveAll(p => p.script.gameObject == g);
		}

		static bool Persists(GameObject g) { return g.persistent || (g.transform.parent != null && Persists(g.transform.parent.gameObject)); }

		static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in world.Where(g => !Persists(g) && g.transform.parent == null).ToList()) DestroyNow(g);
			contacts.Clear();
			Application.loadedLevelName = level;
			scenes[level]();
		}

		/// <summary>Runs frames until the given seconds of unscaled frame time have passed.</summary>
		public static void Wait(float seconds)
		{
			int frames = Math.Max(0, (int)Math.Round(seconds / FrameLength));
			for (int i = 0; i < frames; i++) Frame();
		}

		// Input, as the host feeds it: points in pixels from the bottom left, as Unity's input.
		public static void MousePress(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); mouseHeld = true; }
		public static void MouseRelease() { mouseHeld = false; }
		public static void FingerDown(int id, float x, float y)
		{
			Touch t = fingers.TryGetValue(id, out Touch old) ? old : new Touch { fingerId = id, phase = TouchPhase.Began, fresh = true };
			t.position = new Vector2(x, y);
			fingers[id] = t;
			lifted.Remove(id);
		}
		public static void FingerUp(int id) { if (fingers.ContainsKey(id)) lifted.Add(id); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

		internal static Touch[] CurrentTouches()
		{
			foreach (int id in fingers.Keys.ToList())
			{
				Touch t = fingers[id];
				t.phase = lifted.Contains(id) ? TouchPhase.Ended : t.fresh ? TouchPhase.Began : TouchPhase.Stationary;
				t.fresh = false;
				fingers[id] = t;
			}
			return fingers.Values.OrderBy(t => t.fingerId).ToArray();
		}

		internal static void EndTouches()
		{
			foreach (int id in lifted) fingers.Remove(id);
			lifted.Clear();
		}

		// Contacts: the physics stand-in's messages.
		public static void Collide(GameObject a, GameObject b) { contacts.Add(new Contact { a = a, b = b }); }
		public static void Enter(GameObject trigger, GameObject other) { contacts.Add(new Contact { a = trigger, b = other, trigger = true }); }
		/// <summary>
		/// Exit drops the contact without sending OnTriggerExit, which Unity sends.
		/// </summary>
		public static void Exit(GameObject trigger, GameObject other) { contacts.RemoveAll(c => c.trigger && c.a == trigger && c.b == other); }

		/// <summary>Every live object, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return world.Where(g => g.Live); } }
	}
}
