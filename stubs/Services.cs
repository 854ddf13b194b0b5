// Stand-in for the Unity engine's services (not Unity itself): time, input, screen, the application,
// saved preferences, resources, JSON and the log. Outside programs (browser, mail client) are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float time => (float)Host.time;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		/// <summary>The pointer does not move: clicks come from the player's commands.</summary>
		public static Vector3 mousePosition { get; }

		public static bool GetKeyDown (KeyCode key) => down.Contains (key);

		/// <summary>The player presses a key; it reads as down during the next frame.</summary>
		public static void PressKey (KeyCode key) => down.Add (key);

		internal static void EndFrame () => down.Clear ();
	}

	public static class Screen {
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static float dpi => 96;

		public static void SetResolution (int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum SystemLanguage { Catalan, English, French, German, Russian, Spanish, Unknown }

	public static class Application {
		public static event Action quitting;
		public static bool isShowingSplashScreen => false;

		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
				case "ca": return SystemLanguage.Catalan;
				case "de": return SystemLanguage.German;
				case "en": return SystemLanguage.English;
				case "es": return SystemLanguage.Spanish;
				case "fr": return SystemLanguage.French;
				case "ru": return SystemLanguage.Russian;
				default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>The browser or mail client is outside the game: the address is printed.</summary>
		public static void OpenURL (string url) => Console.WriteLine ("[url] " + url);

		public static void Quit () {
			Console.WriteLine ("[quit]");
			quitting?.Invoke ();
		}

		public static void LoadLevel (int index) => SceneManagement.SceneManager.LoadScene (index);
	}

	/// <summary>Saved in a plain file beside the program, so the values last across runs.</summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1])
			: new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue) => Values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		public static string GetString (string key, string defaultValue) => Values.TryGetValue (key, out string v) ? v : defaultValue;
		public static void SetInt (string key, int value) => SetString (key, value.ToString (CultureInfo.InvariantCulture));

		public static void SetString (string key, string value) {
			Values [key] = value;
			File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			Values.Clear ();
			File.Delete (file);
		}
	}

	public class TextAsset : Object {
		public string text { get; }

		public TextAsset (string text) {
			this.text = text;
		}
	}

	public static class Resources {
		/// <summary>Reads Resources/path.* beside the program as a TextAsset; null when there is none.</summary>
		public static Object Load (string path) {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			return file == null ? null : new TextAsset (File.ReadAllText (file)) { name = Path.GetFileName (path) };
		}
	}

	public static class JsonUtility {
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T FromJson<T> (string json) => JsonSerializer.Deserialize<T> (json, options);
		public static string ToJson (object obj) => JsonSerializer.Serialize (obj, obj.GetType (), options);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogException (Exception exception) => Console.WriteLine (exception);
	}

	public class WWW {
		public static string EscapeURL (string s) => WebUtility.UrlEncode (s);
	}
}
