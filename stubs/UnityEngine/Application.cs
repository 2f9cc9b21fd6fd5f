// Stand-in for Unity's UnityEngine: the application, its settings, time, input and log.
// Settings: GAME_DATA_PATH (persistentDataPath) and GAME_VERSION (the game's bundle version).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		English,
		Spanish
	}

	public static class Application
	{
		public static event Action quitting;

		public static string version
		{
			get { return Environment.GetEnvironmentVariable("GAME_VERSION") ?? "1.1"; }
		}

		public static string persistentDataPath
		{
			get { return Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game"); }
		}

		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL: " + url);
		}

		public static void Quit()
		{
			quitting?.Invoke();
		}
	}

	// kept in a file in persistentDataPath, so that a second start sees what the first saved
	public static class PlayerPrefs
	{
		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
			{
				foreach (string[] pair in File.ReadAllLines(FilePath).Select(line => line.Split('\t', 2)))
				{
					prefs[pair[0]] = pair[1];
				}
			}
			return prefs;
		}

		public static string GetString(string key, string defaultValue)
		{
			return Read().TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, prefs.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue)
		{
			return int.Parse(GetString(key, defaultValue.ToString()));
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}
	}

	public static class Time
	{
		// moved on by the host, a fixed step a frame
		public static float time { get; set; }
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// the key that the host pressed in this frame
		public static KeyCode KeyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyDown;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}
}
