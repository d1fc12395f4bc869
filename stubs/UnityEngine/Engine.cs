// Stand-in for the Unity engine's player loop: the driver the host calls (frames, messages, Invoke, coroutines,
// Destroy, Instantiate, scene loads). No rendering, physics or audio output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static List<Component> pendingAwake = new List<Component>();
		static readonly List<Component> pendingStart = new List<Component>();
		static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
		static int loading, invokeSeq;
		static int? pendingLevel;
		static float fixedAccum;

		public static int frameCount;
		/// <summary>Scene builders by build index, for Application.LoadLevel; kept across Reset.</summary>
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		/// <summary>Raised once a frame after Update, Invoke and coroutines, before LateUpdate.</summary>
		public static event Action Ticked;
		/// <summary>Raised by Reset: plug-in stand-ins clear their static state.</summary>
		public static event Action Resetting;
		/// <summary>Where Debug.Log/print lines go, besides Logs.</summary>
		public static Action<string> Output;
		public static readonly List<string> Logs = new List<string>();
		/// <summary>Exceptions thrown by scripts (each is logged too).</summary>
		public static readonly List<string> Errors = new List<string>();

		internal sealed class Invocation { public MonoBehaviour owner; public string method; public float due, repeat; public int seq; }

		// ---- the frame ----

		public static void Run(float seconds, float dt = 1f / 60f)
		{
			for (float t = 0f; t < seconds - 1e-6f; t += dt) Frame(dt);
		}

		public static void Frame(float dt = 1f / 60f)
		{
			frameCount++;
			float delta = dt * Time.timeScale;
			Time.deltaTime = delta;
			Time.time += delta;
			Time.timeSinceLevelLoad += delta;
			RunStarts();
			fixedAccum += delta;
			for (int steps = 0; Time.fixedDeltaTime > 0f && fixedAccum >= Time.fixedDeltaTime; steps++)
			{
				// After 20 steps the rest of the backlog is dropped; Unity instead bounds the
				// catch-up through Time.maximumDeltaTime.
				if (steps == 20) { fixedAccum = 0f; break; }
				fixedAccum -= Time.fixedDeltaTime;
				// Time.time keeps the frame's value through these steps; in Unity, Time.time read
				// inside FixedUpdate gives Time.fixedTime, which advances by one step per call.
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Time.deltaTime = delta;
			Each("Update");
			RunInvokes();
			Resume(0);
			Ticked?.Invoke();
			Each("LateUpdate");
			// Once a frame here; Unity calls OnGUI at least twice a frame, for layout and repaint,
			// plus once per input event.
			Each("OnGUI");
			Resume(2);
			EndOfFrame();
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 20 && pendingStart.Count > 0; pass++)
			{
				bool any = false;
				foreach (var c in pendingStart.ToArray())
				{
					if (c.destroyed) { pendingStart.Remove(c); continue; }
					if (!((Behaviour)c).isActiveAndEnabled) continue;
					pendingStart.Remove(c);
					c.started = true;
					any = true;
					if (Call(c, "Start", null, false) is IEnumerator e) StartCoroutine((MonoBehaviour)c, e);
				}
				if (!any) break;
			}
		}

		static void Each(string message)
		{
			foreach (var mb in behaviours.ToArray())
				if (mb.started && !mb.destroyed && mb.enabled && mb.go.activeInHierarchy)
				{
					var m = Method(mb.GetType(), message);
					if (m != null) Invoke(mb, m, null);
				}
		}

		static void RunInvokes()
		{
			for (int guard = 0; guard < 10000; guard++)
			{
				Invocation next = null;
				foreach (var i in invokes)
					if (i.due <= Time.time && !i.owner.destroyed && (next == null || i.due < next.due || i.due == next.due && i.seq < next.seq)) next = i;
				if (next == null) break;
				if (next.repeat > 0f) next.due += next.repeat; else invokes.Remove(next);
				Call(next.owner, next.method, null, false);
			}
		}

		static void EndOfFrame()
		{
			foreach (var d in pendingDestroy.ToArray())
				if (d.due <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				foreach (var g in objects.ToArray()) if (g.live && g.tr.parent == null) DestroyNow(g);
				Time.timeSinceLevelLoad = 0f;
				if (Scenes.TryGetValue(level, out var build)) build(); else Debug.LogError("Level " + level + " is not in the build");
			}
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		internal static void LoadLevel(int index) { pendingLevel = index; }

		/// <summary>Sends OnApplicationQuit to every script after saving PlayerPrefs.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			foreach (var mb in behaviours.ToArray())
				if (!mb.destroyed && mb.awoken) Call(mb, "OnApplicationQuit", null, false);
		}

		public static void Reset()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); invokes.Clear(); coroutines.Clear();
			pendingAwake.Clear(); pendingStart.Clear(); pendingDestroy.Clear();
			loading = 0; pendingLevel = null; fixedAccum = 0f; frameCount = 0;
			Time.Reset(); Input.Reset(); GUI.clicks.Clear(); PlayerPrefs.Reset(); Resources.Reset();
			Screen.Reset(); QualitySettings.level = 1; Application.platform = RuntimePlatform.WindowsPlayer;
			// Seeded with 1 on every Reset, so runs repeat the same numbers; Unity starts from a
			// different seed each run.
			Random.rng = new System.Random(1);
			Logs.Clear(); Errors.Clear();
			Resetting?.Invoke();
		}

		// ---- building scenes ----

		/// <summary>Between BeginLoad and EndLoad, Awake/OnEnable wait; EndLoad runs them for every active object.</summary>
		public static void BeginLoad() { loading++; }
		public static void EndLoad()
		{
			if (--loading > 0) return;
			var list = pendingAwake;
			pendingAwake = new List<Component>();
			foreach (var c in list)
				if (!c.destroyed && c.go.live && c.go.activeInHierarchy) Wake(c);
		}

		/// <summary>A prefab root: not in the scene and never awoken; Instantiate makes live copies.</summary>
		public static GameObject NewAsset(string name)
		{
			var g = new GameObject(name);
			g.asset = true;
			objects.Remove(g);
			return g;
		}

		internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => g.live).ToArray();

		internal static List<GameObject> Subtree(GameObject g)
		{
			var list = new List<GameObject> { g };
			for (int i = 0; i < list.Count; i++)
				foreach (var c in list[i].tr.children) list.Add(c.go);
			return list;
		}

		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int i = path.IndexOf('/');
				foreach (var g in SceneObjects())
					if (g.name == path.Substring(0, i) && g.activeInHierarchy)
					{
						var t = g.tr.Find(path.Substring(i + 1));
						if (t != null && t.go.activeInHierarchy) return t.go;
					}
				return null;
			}
			return SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal static IEnumerable<Object> FindObjects(Type type)
		{
			foreach (var g in SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) yield return g;
				foreach (var c in g.comps.ToArray()) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- components and their messages ----

		internal static Component AddComponent(GameObject g, Type type)
		{
			if (type == typeof(Transform)) return g.tr;
			if (type == typeof(RectTransform))
			{
				if (g.tr is RectTransform r) return r;
				var rt = new RectTransform { go = g, localPosition = g.tr.localPosition, localRotation = g.tr.localRotation, localScale = g.tr.localScale };
				rt._parent = g.tr._parent;
				if (rt._parent != null) rt._parent.children[rt._parent.children.IndexOf(g.tr)] = rt;
				foreach (var c in g.tr.children) { c._parent = rt; rt.children.Add(c); }
				g.comps[g.comps.IndexOf(g.tr)] = rt;
				g.tr.destroyed = true;
				g.tr = rt;
				return rt;
			}
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (g.GetComponent(req.type) == null) AddComponent(g, req.type);
			var comp = (Component)Activator.CreateInstance(type, true);
			comp.go = g;
			g.comps.Add(comp);
			if (comp is MonoBehaviour mb) behaviours.Add(mb);
			Added(comp);
			return comp;
		}

		static void Added(Component c)
		{
			if (!c.go.live) return;
			if (loading > 0) pendingAwake.Add(c);
			else if (c.go.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.destroyed) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null, false);
				if (c.destroyed || !c.go.activeInHierarchy) return;
			}
			if (c is Behaviour b && b.enabled && !b.onEnableSent)
			{
				b.onEnableSent = true;
				Call(c, "OnEnable", null, false);
			}
			if (c is MonoBehaviour && !c.started && !c.startQueued)
			{
				c.startQueued = true;
				pendingStart.Add(c);
			}
		}

		static void Disable(Component c)
		{
			if (c is Behaviour b && b.onEnableSent)
			{
				b.onEnableSent = false;
				Call(c, "OnDisable", null, false);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.go == null || !b.go.live || !b.awoken || !b.go.activeInHierarchy) return;
			if (b.enabled) Wake(b); else Disable(b);
		}

		internal static void SetActive(GameObject g, bool value)
		{
			if (g.active == value) return;
			if (!g.live || loading > 0) { g.active = value; return; }
			bool was = g.activeInHierarchy;
			if (value)
			{
				g.active = true;
				if (!was && g.activeInHierarchy)
					foreach (var s in Subtree(g))
						if (s.activeInHierarchy) foreach (var c in s.comps.ToArray()) Wake(c);
			}
			else
			{
				var affected = was ? Subtree(g).Where(s => s.activeInHierarchy).ToList() : new List<GameObject>();
				g.active = false;
				foreach (var s in affected)
				{
					foreach (var c in s.comps.ToArray()) Disable(c);
					foreach (var co in coroutines) if (co.owner.go == s) co.done = true;
				}
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out var found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			return methodCache[(type, name)] = list.ToArray();
		}

		static MethodInfo Method(Type type, string name) => Methods(type, name).FirstOrDefault(m => m.GetParameters().Length == 0);

		/// <summary>Calls a script's method by name, public or private, as Unity's messages do.</summary>
		internal static object Call(Component c, string name, object arg, bool hasArg)
		{
			if (!(c is MonoBehaviour)) return null;
			var ms = Methods(c.GetType(), name);
			MethodInfo m = hasArg
				? ms.FirstOrDefault(x => x.GetParameters().Length == 1 && (arg == null ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
				  ?? ms.FirstOrDefault(x => x.GetParameters().Length == 0)
				: ms.FirstOrDefault(x => x.GetParameters().Length == 0) ?? ms.FirstOrDefault(x => x.GetParameters()[0].HasDefaultValue);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { hasArg ? arg : m.GetParameters()[0].DefaultValue };
			return Invoke(c, m, args);
		}

		static object Invoke(Component c, MethodInfo m, object[] args)
		{
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex); return null; }
		}

		internal static void LogException(Exception ex)
		{
			var frame = new StackTrace(ex, true).GetFrames().FirstOrDefault(f => f.GetFileLineNumber() > 0) ?? new StackTrace(ex, true).GetFrame(0);
			string at = frame == null ? "" : " at " + frame.GetMethod()?.DeclaringType?.Name + "." + frame.GetMethod()?.Name +
				(frame.GetFileLineNumber() > 0 ? " (" + System.IO.Path.GetFileName(frame.GetFileName()) + ":" + frame.GetFileLineNumber() + ")" : "");
			string line = ex.GetType().Name + ": " + ex.Message + at;
			Errors.Add(line);
			Log(line);
		}

		internal static void Log(string line)
		{
			Logs.Add(line);
			Output?.Invoke(line);
		}

		internal static void Send(GameObject g, string name, object arg, bool hasArg)
		{
			foreach (var c in g.comps.ToArray())
				if (!c.destroyed) Call(c, name, arg, hasArg);
		}

		// ---- Invoke and coroutines ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			if (Methods(owner.GetType(), method).Length == 0)
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat, seq = invokeSeq++ });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			object cur;
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
				cur = co.routine.Current;
			}
			catch (Exception ex) { LogException(ex); co.done = true; return; }
			co.frame = frameCount;
			co.inner = null;
			switch (cur)
			{
				case WaitForSeconds w: co.kind = 1; co.until = Time.time + w.seconds; break;
				case WaitForEndOfFrame _: co.kind = 2; break;
				case Coroutine c: co.kind = 4; co.inner = c; break;
				case IEnumerator e: co.kind = 4; co.inner = StartCoroutine(co.owner, e); break;
				// Anything else, null or WaitForFixedUpdate alike, resumes after the next frame's
				// Update; Unity resumes a WaitForFixedUpdate after the physics step.
				default: co.kind = 0; break;
			}
		}

		/// <summary>phase 0: after Update; 2: end of frame.</summary>
		static void Resume(int phase)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				bool ready;
				switch (co.kind)
				{
					case 0: ready = phase == 0 && co.frame < frameCount; break;
					case 1: ready = phase == 0 && co.frame < frameCount && Time.time >= co.until; break;
					case 2: ready = phase == 2; break;
					default: ready = phase == 0 && (co.inner == null || co.inner.done); break;
				}
				if (ready) Step(co);
			}
		}

		// ---- Destroy and Instantiate ----

		internal static void ScheduleDestroy(Object obj, float t) { pendingDestroy.Add((obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				var sub = Subtree(g);
				foreach (var s in sub) if (s.live && s.activeInHierarchy) foreach (var c in s.comps.ToArray()) Disable(c);
				foreach (var s in sub) foreach (var c in s.comps.ToArray()) if (c.awoken && !c.destroyed) Call(c, "OnDestroy", null, false);
				foreach (var s in sub) { s.destroyed = true; foreach (var c in s.comps) c.destroyed = true; }
				g.tr._parent?.children.Remove(g.tr);
				g.tr._parent = null;
			}
			else if (obj is Transform tr) Debug.LogError("Can't destroy Transform component of '" + tr.name + "'.");
			else if (obj is Component c)
			{
				if (c.go.live && c.go.activeInHierarchy) Disable(c);
				if (c.awoken) Call(c, "OnDestroy", null, false);
				c.destroyed = true;
				c.go.comps.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is GameObject || original is Component)
			{
				var src = original is GameObject g0 ? g0 : ((Component)original).go;
				var map = new Dictionary<Object, Object>();
				var pairs = new List<(Component from, Component to)>();
				var root = CopyTree(src, null, map, pairs);
				root.name = src.name + "(Clone)";
				foreach (var (from, to) in pairs) CopyFields(from, to, map);
				root.tr.localPosition = position ?? src.tr.position;
				root.tr.localRotation = rotation ?? src.tr.rotation;
				foreach (var s in Subtree(root)) foreach (var c in s.comps.ToArray()) Added(c);
				return map[original];
			}
			var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var d = new GameObject(s.name) { tag = s.tag, layer = s.layer };
			d.active = s.active;
			if (s.tr is RectTransform) AddComponent(d, typeof(RectTransform));
			map[s] = d;
			map[s.tr] = d.tr;
			pairs.Add((s.tr, d.tr));
			if (parent != null) { d.tr._parent = parent; parent.children.Add(d.tr); }
			foreach (var c in s.comps)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = d;
				d.comps.Add(n);
				if (n is MonoBehaviour mb) behaviours.Add(mb);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (var child in s.tr.children.ToArray()) if (!child.destroyed) CopyTree(child.go, d.tr, map, pairs);
			return d;
		}

		/// <summary>Copies what Unity would serialize: engine state, and the scripts' public or [SerializeField] fields.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Array a:
					var arr = (Array)a.Clone();
					for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
					return arr;
				case IList list when value.GetType().IsGenericType:
					var copy = (IList)Activator.CreateInstance(value.GetType());
					foreach (var x in list) copy.Add(Remap(x, map));
					return copy;
				// Other values are shared by reference, so a public class instance or Dictionary
				// is the same object in original and clone; Unity gives the clone its own copy of
				// a serializable class field and does not copy Dictionary fields at all.
				default: return value;
			}
		}
	}
}
