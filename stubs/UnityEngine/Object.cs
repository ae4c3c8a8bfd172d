// Stand-in of the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the scripts, the example and the tests call.
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool m_dead;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) => (a is null || a.m_dead) ? (b is null || b.m_dead) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => base.Equals(other);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => Engine.m_destroy.Add(obj);

		public static T Instantiate<T>(T original) where T : Object
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// The clone keeps the original's name, while Unity names it with "(Clone)" appended.
			GameObject clone = ((original as GameObject) ?? (original as Component).gameObject).Clone(null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					for (Type type = pair.Key.GetType(); type != typeof(Object); type = type.BaseType)
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
								field.SetValue(pair.Value, Map(field.GetValue(pair.Key), map));
			Engine.Wake(clone);
			return (T)map[original];
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object[] array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Map(array[i], map), i);
				return copy;
			}
			return value is Object obj && map.ContainsKey(obj) ? map[obj] : value;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> m_all = new List<GameObject>();
		internal List<Component> m_components = new List<Component>();
		bool m_active = true;
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			transform.m_go = this;
			m_all.Add(this);
		}

		public bool activeSelf => m_active;
		public bool activeInHierarchy => m_active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			m_active = value;
			Engine.Wake(this);
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform.m_children)
				child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.m_go = this;
			m_components.Add(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)m_components.Find(c => c is T);

		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			foreach (Transform child in transform.m_children)
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SendMessage(string method, object value = null)
		{
			foreach (Component component in m_components.ToArray())
				if (component is MonoBehaviour)
					Engine.Call(component, method, value);
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => m_all.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();
		public static GameObject Find(string name) => m_all.Find(g => g.activeInHierarchy && g.name == name);

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(name) { tag = tag, m_active = m_active };
			clone.transform.parent = parent;
			map[this] = clone;
			map[transform] = clone.transform;
			foreach (Component component in m_components)
			{
				Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.m_go = clone;
				clone.m_components.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in transform.m_children)
				child.gameObject.Clone(clone.transform, map);
			return clone;
		}
	}

	public class Component : Object
	{
		internal GameObject m_go;
		public GameObject gameObject => m_go;
		public Transform transform => m_go.transform;
		public T GetComponent<T>() where T : Component => m_go.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field in this stub, so changing it calls no OnEnable or OnDisable, while
		/// Unity calls them when a MonoBehaviour's enabled changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_started;
		public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		[SerializeField] Vector3 m_position, m_euler, m_scale = Vector3.one;
		Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Transform parent
		{
			get => m_parent;
			set
			{
				m_parent?.m_children.Remove(this);
				m_parent = value;
				value?.m_children.Add(this);
			}
		}

		public int childCount => m_children.Count;
		public Transform GetChild(int index) => m_children[index];
		public Vector3 localPosition { get => m_position; set => m_position = value; }
		public Vector3 localScale { get => m_scale; set => m_scale = value; }
		public Vector3 localEulerAngles { get => new Vector3(Wrap(m_euler.x), Wrap(m_euler.y), Wrap(m_euler.z)); set => m_euler = value; }
		static float Wrap(float angle) => (angle % 360 + 360) % 360;
		float angle => (m_parent is null ? 0 : m_parent.angle) + m_euler.z;

		/// <summary>
		/// Read-only in this stub, and turned only by the parents' z angles, ignoring their scale
		/// and x and y rotation. Unity's position has a setter and applies the parents' full
		/// transform.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if (m_parent is null)
					return m_position;
				double a = m_parent.angle * Math.PI / 180;
				return m_parent.position + new Vector3((float)(m_position.x * Math.Cos(a) - m_position.y * Math.Sin(a)), (float)(m_position.x * Math.Sin(a) + m_position.y * Math.Cos(a)), m_position.z);
			}
		}
	}
}
