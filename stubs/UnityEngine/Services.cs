// Stand-in for the Unity engine: logging, sound, gizmos, saved settings, scene loading and the social platform; see README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class AudioClip : Object { }

	public static class AudioSource {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("play " + clip.name);
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius) => Debug.Log($"sphere at {center} radius {radius} {color}");
	}

	// kept in one file, key=value a line
	public static class PlayerPrefs {
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".basketball-prefs");

		static Dictionary<string, string> Read() =>
			File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static int GetInt(string key) => Read().TryGetValue(key, out string value) ? int.Parse(value) : 0;

		/// <summary>
		/// Each SetInt rewrites the file at once here; Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		// the scene is replaced at the end of the frame
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
		public static void LoadLevel(int index) => Engine.levelToLoad = index;
		/// <summary>
		/// Here it only sets a flag the host checks before reading the next command.
		/// </summary>
		public static void Quit() => Engine.quit = true;
	}

	// the local user signs in at once
	public static class Social {
		public static readonly LocalUser localUser = new LocalUser();

		public static void ShowLeaderboardUI() => Debug.Log("leaderboard shown");

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Debug.Log("score " + score + " reported on " + board);
			callback(true);
		}
	}

	public class LocalUser {
		public bool authenticated;

		public void Authenticate(Action<bool> callback) {
			authenticated = true;
			callback(true);
		}
	}

	public class RectTransform : Component {
		public Vector3 localPosition;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public Color color;
	}

	public class Scrollbar : Component {
		public float size;
	}

	public class Image : Component {
		public Color color;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}
