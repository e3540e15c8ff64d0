// Stand-in for the Unity engine: only the members that the shop and its example call. The host
// (example/Program.cs) sets the keys and frame times and calls the engine messages.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
	}
	public class MonoBehaviour : Component {
		public void SendMessage(string methodName){
			// Calls only this component's method and throws if it has none, whereas Unity sends to
			// every script on the GameObject and by default logs an error when none receives it.
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
		}
	}
	public class GameObject {
		List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value){ activeSelf = value; }
		public T AddComponent<T>() where T : Component, new(){
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	}
	public class Transform : Component {
		public Vector3 position;
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}
	public static class Mathf {
		public static float Abs(float f){ return System.Math.Abs(f); }
	}
	public enum KeyCode { Alpha1, Alpha2, P }
	public static class Input {
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key){ return keyDown == key; }
	}
	public static class Time {
		/// <summary>
		/// Unity advances these itself each frame; here only the host sets them.
		/// </summary>
		public static float deltaTime, unscaledDeltaTime;
	}
	// Kept in PlayerPrefs.txt in the current folder, one key=value a line.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> Read(){
			if (!File.Exists(file)) { return new Dictionary<string, int>(); }
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}
		public static bool HasKey(string key){ return Read().ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0){ return Read().TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value){
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
