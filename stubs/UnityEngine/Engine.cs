// Stand-in for the Unity engine's player loop, for the start and the tests only (Unity has no
// such class): it loads the scene that the start built, sends the engine's messages (Awake,
// Start, Update, OnApplicationFocus, OnApplicationQuit) to the scripts by name, public or
// private, and runs one frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();
		static bool sLoaded;

		/// <summary>Every GameObject, in creation order.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return sObjects; } }

		internal static void Register(GameObject go)
		{
			sObjects.Add(go);
		}

		internal static void Added(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null)
				return;
			sBehaviours.Add(behaviour);
			if (sLoaded)
				AwakeActive();
		}

		/// <summary>Forgets the scene and the engine's state, so that a new scene can be built.</summary>
		public static void Reset()
		{
			sObjects.Clear();
			sBehaviours.Clear();
			sLoaded = false;
			Time.Reset();
			Input.Release();
			AudioListener.volume = 1f;
			Application.targetFrameRate = -1;
		}

		/// <summary>Loads the built scene: Awake on every script whose object is active, in creation order.</summary>
		public static void Load()
		{
			sLoaded = true;
			AwakeActive();
		}

		internal static void AwakeActive()
		{
			if (!sLoaded)
				return;
			foreach (MonoBehaviour behaviour in sBehaviours.ToArray())
			{
				if (!behaviour.Awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Awoken = true;
					Call(behaviour, "Awake", null);
				}
			}
		}

		/// <summary>One frame of dt seconds: Start where it is due, then Update, on active and enabled scripts.</summary>
		public static void Frame(float dt)
		{
			Time.Advance(dt);
			MonoBehaviour[] behaviours = sBehaviours.ToArray();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.Started && Runs(behaviour))
				{
					behaviour.Started = true;
					Call(behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.Started && Runs(behaviour))
					Call(behaviour, "Update", null);
			}
			Input.EndFrame();
		}

		/// <summary>The window regains focus.</summary>
		public static void Focus()
		{
			foreach (MonoBehaviour behaviour in sBehaviours.ToArray())
			{
				if (Runs(behaviour))
					Call(behaviour, "OnApplicationFocus", true);
			}
		}

		/// <summary>The application quits: OnApplicationQuit, then the preferences are written.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in sBehaviours.ToArray())
				Call(behaviour, "OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Call(MonoBehaviour behaviour, string name, object value)
		{
			MethodInfo method = Find(behaviour.GetType(), name);
			if (method == null)
				return;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			try
			{
				method.Invoke(behaviour, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			MethodInfo method;
			if (sMethods.TryGetValue((type, name), out method))
				return method;
			for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						method = m;
						break;
					}
				}
			}
			sMethods[(type, name)] = method;
			return method;
		}
	}
}
