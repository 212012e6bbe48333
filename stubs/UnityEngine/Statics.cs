// A stand-in for the Unity engine: GUI, input, time, screen, random, log, saved settings, the
// application and the sign-in and leaderboard service (a plain stand-in: it signs in at once).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle ();
		public GUIStyle label = new GUIStyle ();
	}

	public static class GUI {
		public static GUISkin skin;
		// What the last OnGUI pass drew.
		internal static List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)> ();

		public static void Box (Rect position, string text) {
			drawn.Add (("box", position, text));
		}

		public static void Label (Rect position, string text) {
			drawn.Add (("label", position, text));
		}

		// True when this frame's press falls in the rect (GUI y counts down from the top).
		public static bool Button (Rect position, string text) {
			drawn.Add (("button", position, text));
			Vector3 mouse = Input.mousePosition;
			float y = Screen.height - mouse.y;
			return Input.down && mouse.x >= position.x && mouse.x <= position.x + position.width
				&& y >= position.y && y <= position.y + position.height;
		}

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add (("texture", position, image.name));
		}
	}

	public enum KeyCode {
		None,
		Escape
	}

	// Set by the host for one frame.
	public static class Input {
		internal static bool held, down;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton (int button) {
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}

		public static bool GetKeyDown (KeyCode keyCode) {
			return key == keyCode;
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get { return timeScale / 60; } }
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble () * (max - min);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Kept in a plain text file, a "key=value" line each, that Save writes and the next start reads.
	public static class PlayerPrefs {
		static string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = !File.Exists (file) ? new Dictionary<string, int> () : File.ReadAllLines (file)
						.Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1]));
				}
				return values;
			}
		}

		public static bool HasKey (string key) {
			return Values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			int value;
			return Values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, Values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public enum RuntimePlatform {
		LinuxEditor,
		Android
	}

	// The editor's play mode; the host may change isEditor and platform. The web page calls print.
	public static class Application {
		public static bool isEditor = true;
		public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;

		public static void ExternalCall (string functionName, params object[] args) {
			Debug.Log ("ExternalCall " + functionName + "(" + string.Join (", ", args) + ")");
		}

		public static void ExternalEval (string script) {
			Debug.Log ("ExternalEval " + script);
		}

		public static void Quit () {
			Debug.Log ("Application.Quit");
			Host.quit = true;
		}
	}

	public class LocalUser {
		public bool authenticated;

		public void Authenticate (Action<bool> callback) {
			authenticated = true;
			callback (true);
		}
	}

	// A report is kept and answered with success while signed in, and refused otherwise.
	public static class Social {
		public static LocalUser localUser = new LocalUser ();
		public static List<string> scores = new List<string> ();
		public static List<string> achievements = new List<string> ();

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Report (scores, board + " " + score, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Report (achievements, achievementID + " " + progress, callback);
		}

		static void Report (List<string> kept, string report, Action<bool> callback) {
			if (localUser.authenticated) {
				kept.Add (report);
			}
			callback (localUser.authenticated);
		}

		public static void ShowLeaderboardUI () {
			Debug.Log ("Leaderboards: " + string.Join (", ", scores));
		}

		public static void ShowAchievementsUI () {
			Debug.Log ("Achievements: " + string.Join (", ", achievements));
		}
	}
}
