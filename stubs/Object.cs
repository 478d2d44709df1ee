// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): just enough for the game's scripts to run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Copies the object's whole tree; the copy is a root placed at position and rotation.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = source.CopyTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c) c.Repoint(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return map[original];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Host.destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		internal object CopyFields() { return MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeFlag = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		/// <summary>An empty shell that CopyTree fills with copied components and registers.</summary>
		GameObject(bool shell) { }

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get { return activeFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { activeFlag = value; } }
		public void SetActive(bool value) { activeFlag = value; }
		public GameObject gameObject { get { return this; } }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			if (activeInHierarchy) CollectInChildren(type, found);
			return found.ToArray();
		}

		void CollectInChildren(Type type, List<Component> found)
		{
			if (!activeFlag || destroyed) return;
			found.AddRange(components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
			foreach (Transform child in transform.children.ToList())
				child.gameObject.CollectInChildren(type, found);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Host.Call(script, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Only the whole name is compared here, where Unity also accepts a slash-separated
			// path down the hierarchy.
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that was never defined matches nothing and gives null here, where Unity throws
			// for an undefined tag.
			return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag gives an empty array here, where Unity throws.
			return Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>Copies this object, its components and its children; map records each original's copy.</summary>
		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(false) { tag = tag, layer = layer, activeFlag = activeFlag };
			copy.name = name;
			map[this] = copy;
			foreach (Component c in components.Where(c => !c.destroyed))
			{
				var cc = (Component)c.CopyFields();
				cc.gameObject = copy;
				cc.ResetCopy();
				copy.components.Add(cc);
				map[c] = cc;
			}
			Host.objects.Add(copy);
			copy.transform.children.Clear();
			copy.transform.parent = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children.ToList())
				child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }

		/// <summary>Called on a fresh copy: own state that must not be shared with the original.</summary>
		internal virtual void ResetCopy() { awoken = false; started = false; destroyed = false; }

		/// <summary>Points fields that lead into the copied tree at the copies.</summary>
		internal void Repoint(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(this);
					if (value is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(this, copy);
					else if (value is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
					{
						var copied = (Object[])array.Clone();
						for (int i = 0; i < copied.Length; i++)
							if ((object)copied[i] != null && map.TryGetValue(copied[i], out Object c)) copied[i] = c;
						f.SetValue(this, copied);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation { script = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName, null));
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}

		public Vector3 position
		{
			// The parent's localScale is not applied, so a child of a scaled parent sits where it
			// would under an unscaled one, where Unity scales localPosition by the parent's scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformDirection(float x, float y, float z) { return TransformDirection(new Vector3(x, y, z)); }

		internal override void ResetCopy()
		{
			base.ResetCopy();
			children = new List<Transform>();
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class SerializeField : Attribute { }
}
