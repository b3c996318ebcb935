// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): plain objects that hold what the scripts set, with Unity's null.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// Unity's null: a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Only a GameObject can be copied; any other Object throws InvalidCastException, whereas
		/// Unity also clones a component with its object.
		/// </summary>
		public static Object Instantiate(Object original) { return Host.Clone((GameObject)original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject o = Host.Clone((GameObject)original);
			o.transform.position = position;
			o.transform.rotation = rotation;
			return o;
		}

		public static void Destroy(Object o) { Host.toDestroy.Add(o); }

		public static void DestroyImmediate(Object o) { Host.DestroyNow(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			// For a child, this marks its root persistent, whereas Unity keeps only root objects
			// this way and warns for a child.
			go.transform.root.gameObject.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent, asset;
		public int layer;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = new Transform();
			Attach(transform);
			if (!asset)
				Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			// Turning an object off sends no OnDisable, unlike Unity.
			if (value && !asset)
				Host.Activate(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (!asset && activeInHierarchy)
				Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed)
					Host.Send(mb, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Compares whole names only, whereas Unity's Find also accepts a path with slashes.
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Pending { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.Pending p = new Host.Pending { owner = this, routine = routine };
			Host.routines.Add(p);
			Host.Advance(p);
		}

		public void StartCoroutine(string methodName, object value)
		{
			StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, new[] { value }));
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		Vector3 _localEuler;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 p = position, e = eulerAngles;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
				eulerAngles = e;
			}
		}

		public Transform root { get { return _parent is null ? this : _parent.root; } }

		// A child's position is its parent's plus its local one.
		public Vector3 position
		{
			// The parent's rotation and scale never move the child, whereas Unity applies both.
			get { return _parent is null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent is null ? value : value - _parent.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return Wrap(_localEuler); }
			set { _localEuler = value; }
		}

		public Vector3 eulerAngles
		{
			// Angles are added per axis rather than composed as rotations, which can differ from
			// Unity once more than one axis turns.
			get { return _parent is null ? localEulerAngles : Wrap(_parent.eulerAngles + _localEuler); }
			set { localEulerAngles = _parent is null ? value : value - _parent.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		static float Wrap(float a) { return ((a % 360f) + 360f) % 360f; }

		static Vector3 Wrap(Vector3 e) { return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); }

		public void Rotate(Vector3 eulers) { _localEuler += eulers; }

		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t is null)
					return null;
			}
			return t;
		}
	}
}
