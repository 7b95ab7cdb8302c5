// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour and the serialization attributes). Only the members the
// game's scripts and the start call are here; Engine.cs runs their messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public sealed class GameObject : Object
	{
		readonly List<Component> mComponents = new List<Component>();
		bool mActiveSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.Register(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activation only lets Engine run the Awake calls still due; unlike Unity, which sends
		/// OnEnable and OnDisable when activity changes, no such message is sent here.
		/// </summary>
		public void SetActive(bool value)
		{
			mActiveSelf = value;
			if (value)
				Engine.AwakeActive();
		}

		/// <summary>
		/// Unlike Unity, which runs Awake as the component is added to an active object, Awake here
		/// waits until Engine.Load has run.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Engine.Added(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			mComponents.Add(component);
		}

		public T GetComponent<T>() where T : class
		{
			return mComponents.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return mComponents.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found) where T : class
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			found.AddRange(go.mComponents.OfType<T>());
			foreach (Transform child in go.transform.Children)
				Collect(child.gameObject, includeInactive, found);
		}

		/// <summary>Calls the named method on every script of this object, as Unity's SendMessage does.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in mComponents.OfType<MonoBehaviour>().ToArray())
				Engine.Call(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public sealed class Transform : Component
	{
		readonly List<Transform> mChildren = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		internal IEnumerable<Transform> Children { get { return mChildren; } }

		public Transform parent
		{
			get { return mParent; }
			// Unlike Unity, where setting parent keeps the world position, the local position is
			// left as it was.
			set
			{
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (value != null)
					value.mChildren.Add(this);
			}
		}

		/// <summary>Follows a path of child names such as "ZZ/ScoreText", over active and inactive children.</summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.mChildren.FirstOrDefault(c => c.gameObject.name == part);
				if (current == null)
					return null;
			}
			return current;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool Awoken;
		internal bool Started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}
}
