// Stand-in for the Unity engine, which does not run here. It holds only the members the game's
// scripts call, plus the few the player in example/ needs to load scenes and run frames. Nothing
// is rendered: GUI calls record what they would draw, and art comes back as blank textures.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes a GameObject out of the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject.sceneObjects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Every object of the loaded scene, in the order they were made.
		/// </summary>
		public static List<GameObject> sceneObjects = new List<GameObject>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			sceneObjects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Adds the component that [RequireComponent] names first, and gives each public GUIStyle
		/// field left null a new GUIStyle, as the serializer does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			foreach (RequireComponent required in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(required.type.IsInstanceOfType))
					Add((Component)Activator.CreateInstance(required.type));
			}
			T component = new T();
			Add(component);
			return component;
		}

		void Add(Component component)
		{
			component.gameObject = this;
			foreach (FieldInfo field in component.GetType().GetFields())
			{
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			}
			components.Add(component);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each component that has one.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				component.Call(methodName);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return sceneObjects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Calls a method without arguments by name, if this component has one.
		/// </summary>
		public void Call(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool started;
		/// <summary>
		/// Pending Invoke calls: method name and the Time.time it is due at.
		/// </summary>
		public List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("play " + clip.name);
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// Nothing is animated here, so there is nothing to stop.
	/// </summary>
	public class Animation : Behaviour
	{
		public void Stop()
		{
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return string.Format("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public enum TextAnchor { MiddleCenter }

	public enum KeyCode { Escape }

	public class Mathf
	{
		public static int Min(int a, int b)
		{
			return Math.Min(a, b);
		}
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Screen
	{
		public static int width = 960, height = 640;
	}

	public class Time
	{
		/// <summary>
		/// Game seconds; the player advances it by each frame's time times timeScale.
		/// </summary>
		public static float time;
		public static float timeScale = 1;
	}

	public class AudioListener
	{
		public static bool pause;
	}

	/// <summary>
	/// No keyboard here, so no key is ever down.
	/// </summary>
	public class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}
	}

	public class Application
	{
		/// <summary>
		/// The build list, by build index; the player fills it.
		/// </summary>
		public static string[] levels = new string[0];
		public static int loadedLevel;
		/// <summary>
		/// The build index asked for by LoadLevel, which the player loads after the frame; -1 when none.
		/// </summary>
		public static int levelToLoad = -1;

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(levels, name));
		}

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= levels.Length)
				throw new ArgumentException("Level " + index + " is not in the build list");
			levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL " + url);
		}
	}

	/// <summary>
	/// Values live in memory; Save writes them to PlayerPrefs.txt in the working folder, and the
	/// first use reads that file back, so progress lasts from run to run.
	/// </summary>
	public class PlayerPrefs
	{
		const string fileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(fileName))
					{
						foreach (string line in File.ReadAllLines(fileName))
						{
							string[] pair = line.Split('=');
							values[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(fileName, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>
	/// The art is missing, so every path answers a blank texture of that name.
	/// </summary>
	public class Resources
	{
		public static Object Load(string path)
		{
			return new Texture2D { name = path };
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
	}

	/// <summary>
	/// Immediate-mode GUI. Each call records a line of what it draws, with its rect in screen
	/// pixels; Button answers true when the pass carries a click inside its rect.
	/// </summary>
	public class GUI
	{
		/// <summary>
		/// What the current pass has drawn.
		/// </summary>
		public static List<string> lines = new List<string>();
		/// <summary>
		/// The click this pass carries, in screen pixels from the top left; null for none.
		/// </summary>
		public static Vector2? click;
		static Stack<Vector2> groups = new Stack<Vector2>();

		static Rect Draw(string kind, Rect position, string what)
		{
			foreach (Vector2 group in groups)
			{
				position.x += group.x;
				position.y += group.y;
			}
			lines.Add(kind + " " + what + " " + position);
			return position;
		}

		/// <summary>
		/// The text in quotes, or where there is none the name of the style's background.
		/// </summary>
		static string Name(string text, GUIStyle style)
		{
			if (text == "" && style != null && style.normal.background != null)
				return style.normal.background.name;
			return "\"" + text + "\"";
		}

		public static void Box(Rect position, string text, GUIStyle style = null)
		{
			Draw("Box", position, Name(text, style));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, Name(text, style));
		}

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Rect rect = Draw("Button", position, Name(text, style));
			return click.HasValue && rect.Contains(click.Value);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("Texture", position, image.name);
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(new Vector2(position.x, position.y));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}
	}
}
