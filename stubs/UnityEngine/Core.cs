// Stand-in for Unity's engine: objects, components, the player loop and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>Scenes are not loaded here, so every object already outlives them.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>Frees what the object holds in the engine's native memory.</summary>
		public static void Destroy(Object obj)
		{
			obj.Release();
		}

		internal virtual void Release()
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield now; the player loop resumes it each frame.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.StartCoroutine(routine);
		}
	}

	public class GameObject : Object
	{
		private readonly List<Component> components = new List<Component>();

		public GameObject()
		{
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			PlayerLoop.Register(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		/// <summary>Calls the named method, public or not, on every component that has it.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				PlayerLoop.Invoke(component, methodName);
			}
		}
	}

	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();

		private Transform parent;

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localEulerAngles;

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// The stand-in's frame: Start once and Update on each MonoBehaviour, then the coroutines
	/// waiting on <c>yield return null</c> resume, then every camera renders.
	/// </summary>
	public static class PlayerLoop
	{
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		private static readonly List<Camera> cameras = new List<Camera>();

		private static List<IEnumerator> coroutines = new List<IEnumerator>();

		internal static void Register(Component component)
		{
			if (component is MonoBehaviour behaviour)
			{
				behaviours.Add(behaviour);
			}
			if (component is Camera camera)
			{
				cameras.Add(camera);
			}
		}

		public static void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add(routine);
			}
		}

		public static void RunFrame()
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Invoke(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				Invoke(behaviour, "Update");
			}
			List<IEnumerator> waiting = coroutines;
			coroutines = new List<IEnumerator>();
			foreach (IEnumerator routine in waiting)
			{
				if (routine.MoveNext())
				{
					coroutines.Add(routine);
				}
			}
			foreach (Camera camera in cameras)
			{
				camera.Render();
			}
		}

		internal static void Invoke(object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(target, null);
		}
	}
}
