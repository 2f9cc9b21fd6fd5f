// Stand-in for Unity's UnityEngine: the loaded scene, its objects and their components,
// as far as the game's scripts call them. The host (example/) builds the scene and sends the messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static GameObject Instantiate(GameObject original)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.tag = original.tag;
			clone.transform.position = original.transform.position;
			clone.transform.rotation = original.transform.rotation;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			GameObject.Scene.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		// the loaded scene: every object created, less the destroyed ones and the assets
		public static readonly List<GameObject> Scene = new List<GameObject>();

		private readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			Scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// a button's label stands on the button's own object
		public T GetComponentInChildren<T>()
		{
			return GetComponent<T>();
		}

		// calls the method of that name, taking no arguments, on each MonoBehaviour of the object
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		public static GameObject Find(string name)
		{
			return Scene.FirstOrDefault(go => go.activeSelf && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Scene.Where(go => go.activeSelf && go.tag == tag).ToArray();
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		private readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add(routine);
			}
		}

		// the host resumes the coroutines once a frame; a WaitForSeconds holds one until its time has come
		public void RunCoroutines()
		{
			foreach (IEnumerator routine in coroutines.ToList())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if ((wait == null || Time.time >= wait.Until) && !routine.MoveNext())
				{
					coroutines.Remove(routine);
				}
			}
		}
	}

	public class WaitForSeconds
	{
		public readonly float Until;

		public WaitForSeconds(float seconds)
		{
			Until = Time.time + seconds;
		}
	}
}
