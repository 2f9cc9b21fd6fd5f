// Stand-in for Unity's UnityEngine: assets and the components that show or play them
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// the host registers an asset under its name; an asset is not in the scene
		public static void Add(Object asset)
		{
			assets[asset.name] = asset;
			GameObject.Scene.Remove(asset as GameObject);
		}

		public static Object Load(string path)
		{
			return assets.TryGetValue(path, out Object asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class CanvasRenderer : Component
	{
		private float alpha = 1;

		public float GetAlpha()
		{
			return alpha;
		}

		public void SetAlpha(float alpha)
		{
			this.alpha = alpha;
		}
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}
	}

	public class Animator : Component
	{
		// the trigger last set and when; the host plays its animation and sends its end event
		public string Trigger;
		public float TriggerTime;

		public void SetTrigger(string name)
		{
			Trigger = name;
			TriggerTime = Time.time;
		}
	}
}
