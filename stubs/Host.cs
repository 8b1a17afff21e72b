// Stand-in for the Unity engine: the host's side. The example registers a builder for each level
// by name, opens one and steps frames; this file runs them in Unity's order (Awake, Start,
// FixedUpdate with the physics step and trigger messages, Update, coroutines, delayed Destroy,
// level load) and reports what a player would notice (prints, URLs, quitting, script errors).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static Action<string> Report = message => { };
		public static Action<string> BeforeLoad = level => { };
		public static bool quit;
		internal static string pendingLevel;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<double, Object>> doomed = new List<KeyValuePair<double, Object>>();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static double time, fixedTime;
		private static int frame;

		public static IEnumerable<GameObject> InPlay()
		{
			return objects.Where(go => go.inPlay).ToList();
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in InPlay())
				foreach (Component c in go.components)
					if (c is Collider col && col.enabled) yield return col;
		}

		// Destroys every object but the DontDestroyOnLoad ones and builds the named level.
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			BeforeLoad(name);
			foreach (GameObject go in objects.ToList())
				if (!go.transform.root.gameObject.keep) Remove(go);
			touching.Clear();
			Application.loadedLevelName = name;
			Report("level loaded: " + name);
			levels[name]();
			foreach (GameObject go in objects.ToList()) Awake(go);
		}

		private static void Awake(GameObject go)
		{
			if (!go.inPlay) return;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour mb && !mb.awoken)
				{
					mb.awoken = true;
					Send(mb, "Awake", null);
				}
		}

		// Runs one frame of unscaled length realDelta.
		public static void Frame(float realDelta)
		{
			float delta = realDelta * Time.timeScale;
			StartPending();
			time += delta;
			// Unlike Unity, which caps how much time one frame may catch up, this loop runs as
			// many fixed steps as the elapsed scaled time needs.
			while (Time.fixedDeltaTime > 0 && fixedTime + Time.fixedDeltaTime <= time + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.time = (float)fixedTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				PhysicsStep();
				StartPending();
			}
			Time.time = (float)time;
			Time.deltaTime = delta;
			StartPending();
			// Only FixedUpdate and Update are broadcast in this stub; Unity also sends LateUpdate
			// and OnGUI every frame.
			Broadcast("Update");
			RunCoroutines();
			foreach (KeyValuePair<double, Object> d in doomed.ToList())
				if (d.Key <= time + 1e-6)
				{
					doomed.Remove(d);
					Remove(d.Value as GameObject ?? ((Component)d.Value).gameObject);
				}
			StartPending();
			frame++;
			if (pendingLevel != null) LoadLevel(pendingLevel);
		}

		private static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in InPlay())
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		private static void StartPending()
		{
			List<MonoBehaviour> pending;
			while ((pending = Scripts().Where(mb => mb.enabled && !mb.started).ToList()).Count > 0)
				foreach (MonoBehaviour mb in pending)
				{
					if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake", null); }
					mb.started = true;
					Send(mb, "Start", null);
				}
		}

		private static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Scripts())
				if (mb.enabled && mb.started && mb.gameObject.inPlay) Send(mb, message, null);
		}

		// Sends a message to every script of the object; a handler that returns IEnumerator runs as a coroutine.
		public static void SendMessage(GameObject go, string message, object argument)
		{
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour mb && go.inPlay) Send(mb, message, argument);
		}

		private static void Send(MonoBehaviour mb, string message, object argument)
		{
			Type type = mb.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, message), out method))
			{
				method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == message && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				methods[(type, message)] = method;
			}
			if (method == null) return;
			object result;
			try
			{
				result = method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { argument } : null);
			}
			catch (TargetInvocationException e)
			{
				Error(type.Name + "." + message, e.InnerException);
				return;
			}
			if (result is IEnumerator routine) StartCoroutine(mb, routine);
		}

		private static readonly HashSet<string> errors = new HashSet<string>();

		// Each script error is reported once, as a console that collapses repeats shows it.
		private static void Error(string where, Exception e)
		{
			if (errors.Add(where + e.Message)) Report("error in " + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		private static void Step(Coroutine c)
		{
			c.waitFor = null;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				Error(c.owner.GetType().Name + " coroutine", e);
				c.done = true;
				return;
			}
			c.frame = frame;
			c.until = time;
			if (c.routine.Current is WaitForSeconds wait) c.until = time + wait.seconds;
			c.waitFor = c.routine.Current as Coroutine;
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.done && c.owner.gameObject.inPlay && c.frame < frame
					&& c.until <= time + 1e-6 && (c.waitFor == null || c.waitFor.done))
					Step(c);
				if (c.done || !c.owner.gameObject.inPlay) { c.done = true; coroutines.Remove(c); }
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Clone(source, map);
			clone.name = source.name + "(Clone)";
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			foreach (GameObject go in Tree(clone)) Awake(go);
			return map[original];
		}

		private static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
			{
				GameObject copy = Clone(child.gameObject, map);
				copy.transform.parent = go.transform;
				copy.transform.localPosition = child.localPosition;
				copy.transform.localRotation = child.localRotation;
			}
			return go;
		}

		// Copies the public fields, as a scene saves them; references into the original's
		// hierarchy point at the clone's own parts.
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if (value is Material m) value = m.Copy();
					else if (value is Array a) value = a.Clone();
					else if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					f.SetValue(to, value);
				}
		}

		private static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.children.ToList())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void DestroyLater(Object obj, float delay)
		{
			doomed.Add(new KeyValuePair<double, Object>(time + delay, obj));
		}

		/// <summary>
		/// Marks the objects destroyed without sending OnDisable or OnDestroy, which Unity calls on
		/// the scripts of a destroyed object.
		/// </summary>
		private static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			foreach (GameObject g in Tree(go).ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		// Moves the bodies that are not kinematic by their velocity, then sends the trigger messages.
		private static void PhysicsStep()
		{
			foreach (GameObject go in InPlay())
			{
				Rigidbody body = go.rigidbody;
				// Bodies move only by the velocity they were given: no gravity is added, unlike
				// Unity, where a Rigidbody uses gravity by default.
				if (body != null && !body.isKinematic)
				{
					Vector3 from = go.transform.position;
					go.transform.position = from + body.velocity * Time.fixedDeltaTime;
					// A blocked move is undone and the velocity zeroed, with no OnCollisionEnter
					// sent, where Unity would resolve the contact and send it.
					if (Blocked(go)) { go.transform.position = from; body.velocity = Vector3.zero; }
				}
			}
			var boxes = Colliders().Select(c => { Vector3 min, max; c.WorldBox(out min, out max); return (collider: c, min, max); }).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i].collider, b = boxes[j].collider;
					// Neither collider needs a Rigidbody here, whereas Unity sends trigger
					// messages only when one of the two objects has one.
					if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject) continue;
					if (Overlap(boxes[i].min, boxes[i].max, boxes[j].min, boxes[j].max)) now.Add((a, b));
				}
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			// OnTriggerExit is never sent in this stub: a pair that stops overlapping just drops
			// out of the set, where Unity would send OnTriggerExit to both.
			foreach ((Collider a, Collider b) in now)
			{
				string message = before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				if (a.gameObject.inPlay && b.gameObject.inPlay) SendMessage(a.gameObject, message, b);
				if (a.gameObject.inPlay && b.gameObject.inPlay) SendMessage(b.gameObject, message, a);
			}
		}

		// A body does not move into the solid colliders of other objects.
		private static bool Blocked(GameObject body)
		{
			List<Collider> solid = Colliders().Where(c => !c.isTrigger).ToList();
			foreach (Collider own in solid.Where(c => c.transform.root == body.transform))
				foreach (Collider other in solid.Where(c => c.transform.root != body.transform))
				{
					Vector3 amin, amax, bmin, bmax;
					own.WorldBox(out amin, out amax);
					other.WorldBox(out bmin, out bmax);
					if (Overlap(amin, amax, bmin, bmax)) return true;
				}
			return false;
		}

		private static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}
	}
}
