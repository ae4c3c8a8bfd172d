// Stand-in of the rest of the Unity engine that the scripts use: components with the fields they
// set, Time, Resources, Debug, Application, PlayerPrefs, the coroutine waits, and AndroidJavaClass,
// which has no Android here and only prints each call.
using System.Globalization;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
	}

	public class BoxCollider : Behaviour
	{
		public bool isTrigger;
	}

	// A circle collider.
	public class Collider2D : Behaviour
	{
		public float radius;
	}

	// World and screen points are the same.
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 point) => point;
		public Vector3 ScreenToWorldPoint(Vector3 point) => point;
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public void PlayOneShot(AudioClip clip, float volume) => Console.WriteLine($"sound {clip.name} volume {volume} pitch {pitch}");
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			bool found = Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length > 0;
			return found ? new T { name = Path.GetFileName(path) } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("open " + url);

		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Engine.m_behaviours.ToArray())
				Engine.Call(behaviour, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}

	public class AndroidJavaClass : IDisposable
	{
		string m_name;
		public AndroidJavaClass(string name) { m_name = name; }
		public void CallStatic(string method, params object[] args) => Console.WriteLine($"{m_name}.{method}({string.Join(", ", args)})");

		public T CallStatic<T>(string method, params object[] args)
		{
			CallStatic(method, args);
			return default;
		}

		public void Dispose()
		{
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, written by Save and at quit.
	public static class PlayerPrefs
	{
		const string FILE = "PlayerPrefs.txt";
		static Dictionary<string, string> m_values;

		static Dictionary<string, string> values
		{
			get
			{
				if (m_values == null)
					m_values = File.Exists(FILE) ? File.ReadAllLines(FILE).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return m_values;
			}
		}

		public static int GetInt(string key, int none = 0) => values.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : none;
		public static float GetFloat(string key, float none = 0) => values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : none;
		public static string GetString(string key, string none = "") => values.TryGetValue(key, out string v) ? v : none;
		public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		public static void Save() => File.WriteAllLines(FILE, values.Select(p => p.Key + "=" + p.Value));
	}
}
