// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject with all its children and components; the copy is named "name(Clone)".
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			Engine.Wake(copy);
			return copy;
		}

		private static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject();
			copy.name = original.name;
			copy.active_self = original.active_self;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			foreach (Component component in original.components)
			{
				if (!(component is Transform))
				{
					copy.Attach(component.GetType());
				}
			}
			foreach (Transform child in original.transform)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Takes a GameObject and its children off the scene at the end of the frame; null does nothing.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject game_object)
			{
				Engine.destroyed.Add(game_object);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool on_scene;
		internal bool active_self = true;
		internal bool is_destroyed;

		public GameObject() : this(true)
		{
		}

		/// <summary>
		/// An object off the scene is a prefab loaded from Resources: it never runs.
		/// </summary>
		internal GameObject(bool on_scene)
		{
			this.on_scene = on_scene;
			name = "New Game Object";
			transform = (Transform)Attach(typeof(Transform));
			if (on_scene)
			{
				Engine.objects.Add(this);
			}
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public GUIText guiText => GetComponent<GUIText>();

		internal bool Active_In_Hierarchy => active_self && (transform.parent == null || transform.parent.gameObject.Active_In_Hierarchy);

		public void SetActive(bool value)
		{
			active_self = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Attach(typeof(T));
			Engine.Wake(this);
			return component;
		}

		internal Component Attach(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (on_scene && component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	/// <summary>
	/// Position and hierarchy only: the game neither rotates nor scales a transform.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parent_transform;

		public Vector3 localPosition;

		public Vector3 position
		{
			get => parent_transform == null ? localPosition : parent_transform.position + localPosition;
			set => localPosition = parent_transform == null ? value : value - parent_transform.position;
		}

		/// <summary>
		/// Keeps the world position when the parent changes.
		/// </summary>
		public Transform parent
		{
			get => parent_transform;
			set
			{
				Vector3 world_position = position;
				parent_transform?.children.Remove(this);
				parent_transform = value;
				parent_transform?.children.Add(this);
				position = world_position;
			}
		}

		public Transform FindChild(string name) => children.Find(child => child.name == name);

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// The speaker's stand-in: it writes what it plays to the log.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("Sound: " + clip.name + " at volume " + volumeScale.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
