/*
 * Stand-in for Unity's object model, Unity 4 style: Object, GameObject, Transform, Component,
 * Behaviour, MonoBehaviour and coroutines. The scene is the player's list of objects (Player.cs);
 * scenes are not written, so where a script asks for an object or a child that the scene would have
 * held, a blank placeholder is made: the missing art.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>The object gets no more calls from now; it leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
				foreach (Transform child in gameObject.transform.children)
					Destroy(child.gameObject);
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Component component = target as Component;
			(component != null ? component.gameObject : (GameObject)target).keep = true;
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal bool alive { get { return !destroyed && !gameObject.destroyed; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield; the frames go on with it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			Player.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		int yieldFrame;
		double resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool due
		{
			get { return !done && owner.alive && Player.frame > yieldFrame && Player.time >= resumeAt - 1e-6; }
		}

		internal void Step()
		{
			done = true;
			Player.Call(delegate
			{
				if (!routine.MoveNext())
					return;
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				yieldFrame = Player.frame;
				resumeAt = Player.time + (wait != null ? wait.seconds : 0);
				done = false;
			});
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Player.scene.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>The scene's object of that name, or a blank placeholder of that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Player.scene)
				if (gameObject.name == name && !gameObject.destroyed)
					return gameObject;
			return new GameObject(name);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>
		/// The attached component of that type. The engine's parts and the art (all but scripts) are
		/// attached blank where missing, as the scene would have had them; a missing script is null.
		/// </summary>
		internal Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			return typeof(MonoBehaviour).IsAssignableFrom(type) ? null : AddComponent(type);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				GetComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			// Unity serializes a public text field as empty text, never null.
			foreach (FieldInfo field in type.GetFields())
				if (field.FieldType == typeof(string) && field.GetValue(component) == null)
					field.SetValue(component, string.Empty);
			components.Add(component);
			if (component is MonoBehaviour)
				Player.Send(component, "Awake", null);
			return component;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>Calls the method of that name, private or public, on each script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour && component.alive)
					received |= Player.Send(component, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	/// <summary>Position, scale and the z angle; a parent's rotation and scale are ignored.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform parent;
		internal float angle;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation { get { return Quaternion.Euler(0, 0, angle); } }
		public Quaternion localRotation { get { return rotation; } }

		/// <summary>The angles in degrees, 0 to 360, as the engine reads them back.</summary>
		public Vector3 localEulerAngles
		{
			get { return new Vector3(0, 0, (angle % 360 + 360) % 360); }
			set { angle = value.z; }
		}

		public void Rotate(Vector3 eulerAngles)
		{
			angle += eulerAngles.z;
		}

		/// <summary>Child index; blank children are made on demand up to it.</summary>
		public Transform GetChild(int index)
		{
			while (children.Count <= index)
				AddChild("New Game Object");
			return children[index];
		}

		internal Transform AddChild(string name)
		{
			Transform child = new GameObject(name).transform;
			child.parent = this;
			children.Add(child);
			return child;
		}
	}
}
