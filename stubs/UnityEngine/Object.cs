// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (obj) Engine.ScheduleDestroy(obj, t); }

		public static Object Instantiate(Object original) => Engine.Clone(original, null, null);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation);

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => Engine.FindObjects(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindObjects(typeof(T)).Cast<T>().ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool active = true;
		internal bool asset;
		public int layer;
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when a tag is set that is not
		/// defined in its tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, Type.EmptyTypes) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			tr = new Transform { go = this };
			comps.Add(tr);
			Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		/// <summary>
		/// Every primitive gets a BoxCollider in this stub, whereas Unity matches the collider to
		/// the shape, for example giving a sphere a SphereCollider and a capsule a CapsuleCollider.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var g = new GameObject(type.ToString());
			g.AddComponent<MeshFilter>();
			g.AddComponent<Renderer>();
			g.AddComponent<BoxCollider>();
			return g;
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (tr.parent is null || tr.parent.go.activeInHierarchy);
		internal bool isAsset => tr.root.go.asset;
		internal bool live => !destroyed && !isAsset;

		public void SetActive(bool value) => Engine.SetActive(this, value);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => Engine.AddComponent(this, type);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => comps.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (var g in Engine.Subtree(this))
				if (includeInactive || g.activeInHierarchy)
					list.AddRange(g.comps.Where(c => !c.destroyed).OfType<T>());
			return list.ToArray();
		}

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true);

		public static GameObject Find(string name) => Engine.Find(name);
		/// <summary>
		/// A tag that is not defined gives null in this stub, because names are only compared as
		/// strings, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool awoken, started, startQueued;

		public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
		public GameObject gameObject => go;
		public Transform transform => go?.tr;
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;

		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		[NonSerialized] internal bool onEnableSent;
		public bool enabled { get => _enabled; set { if (_enabled != value) { _enabled = value; Engine.EnabledChanged(this); } } }
		public bool isActiveAndEnabled => _enabled && go != null && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopAllCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int kind;            // 0 next frame, 1 seconds, 2 end of frame, 4 another coroutine
		internal int frame;
		internal float until;
		internal Coroutine inner;
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;

		public Transform parent { get => _parent; set => SetParent(value, true); }
		public Transform root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void SetAsFirstSibling() { if (_parent != null) { _parent.children.Remove(this); _parent.children.Insert(0, this); } }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 wp = position; Quaternion wr = rotation;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = wp; rotation = wr; }
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.go.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) => Find(name);

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		/// <summary>
		/// Write-only in this stub, while Unity's localEulerAngles can also be read.
		/// </summary>
		public Vector3 localEulerAngles { set => lr = Quaternion.Euler(value); }
		public Vector3 lossyScale => _parent == null ? ls : Vector3.Scale(_parent.lossyScale, ls);

		public Vector3 position
		{
			get => _parent == null ? lp : _parent.TransformPoint(lp);
			set => lp = _parent == null ? value : _parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => _parent == null ? lr : _parent.rotation * lr;
			set => lr = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);

		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 euler) => lr = lr * Quaternion.Euler(euler);
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
		}
	}

	public class RectTransform : Transform
	{
		// Anchored at the parent's centre: the anchored position is the local position's x and y.
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
		public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
		public Vector2 sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// Always centred on the local origin here, because this stub has no pivot, so it matches
		/// Unity only for a pivot of (0.5, 0.5).
		/// </summary>
		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
	}
}
