// Stand-in for the rest of the Unity engine that the scripts call: time, application, input,
// screen, resources, physics, GUI, WWW and the components. Values the scripts only set are kept
// for the host to read back; what a device or a physics engine would set, the host sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		static readonly string defaultDataPath = Path.Combine(Path.GetTempPath(), "skiracing-save");

		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath { get; set; } = defaultDataPath;
		// Recorded for the host to see.
		public static string openedURL { get; private set; }
		public static bool quitting { get; private set; }

		public static void LoadLevel(string name) { Host.levelToLoad = name; }

		public static void LoadLevel(int index) { LoadLevel(Host.levels[index]); }

		public static void OpenURL(string url) { openedURL = url; }

		public static void Quit() { quitting = true; }

		internal static void Reset()
		{
			loadedLevelName = "";
			loadedLevel = 0;
			persistentDataPath = defaultDataPath;
			openedURL = null;
			quitting = false;
		}
	}

	public enum KeyCode { C, D, Q, S, LeftShift, Escape }

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		// The keys the host holds down.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		internal static void Reset()
		{
			acceleration = Vector3.zero;
			touches = new Touch[0];
			held.Clear();
		}
	}

	public struct Resolution
	{
		public int height;
	}

	public static class Screen
	{
		public static Resolution currentResolution { get; set; } = new Resolution { height = 720 };
	}

	public static class Resources
	{
		static readonly string defaultFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		// Where Resources.Load looks; the host may point it elsewhere.
		public static string folder = defaultFolder;

		// The file's ending gives the type; null where nothing is there, as Unity does.
		public static Object Load(string path)
		{
			string file = Path.Combine(folder, path);
			if (loaded.TryGetValue(file, out Object asset))
				return asset;
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".prefab"))
				asset = ReadPrefab(File.ReadAllLines(file + ".prefab"));
			else if (File.Exists(file + ".mat"))
				asset = new Material { name = name };
			else if (File.Exists(file + ".png"))
				asset = new Texture2D { name = name };
			return loaded[file] = asset;
		}

		// Each line: an object's path from the root, then its components, each followed by
		// field=value pairs for its public fields.
		static GameObject ReadPrefab(string[] lines)
		{
			Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
			List<(Component, string)> fields = new List<(Component, string)>();
			foreach (string line in lines)
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				int slash = words[0].LastIndexOf('/');
				GameObject go = new GameObject(words[0].Substring(slash + 1), true);
				if (slash >= 0)
					go.transform.parent = byPath[words[0].Substring(0, slash)].transform;
				byPath[words[0]] = go;
				Component c = null;
				for (int i = 1; i < words.Length; i++)
					if (words[i].Contains('='))
						fields.Add((c, words[i]));
					else
						c = go.AddComponent(FindType(words[i]));
			}
			foreach ((Component c, string pair) in fields)
			{
				string[] kv = pair.Split('=', 2);
				System.Reflection.FieldInfo f = c.GetType().GetField(kv[0]);
				Type t = f.FieldType;
				object value;
				if (t == typeof(GameObject))
					value = byPath[kv[1]];
				else if (typeof(Component).IsAssignableFrom(t))
					value = byPath[kv[1]].GetComponent(t);
				else if (t.IsEnum)
					value = Enum.Parse(t, kv[1]);
				else
					value = Convert.ChangeType(kv[1], t, CultureInfo.InvariantCulture);
				f.SetValue(c, value);
			}
			return byPath[lines[0].Split(' ')[0]];
		}

		static Type FindType(string name)
		{
			foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null)
					return t;
			}
			throw new TypeLoadException(name);
		}

		internal static void Reset()
		{
			folder = defaultFolder;
			loaded.Clear();
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Vector2 GetTextureOffset(string property)
		{
			offsets.TryGetValue(property, out Vector2 offset);
			return offset;
		}

		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }

		public Texture GetTexture(string property)
		{
			textures.TryGetValue(property, out Texture texture);
			return texture;
		}

		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Renderer : Component
	{
		public Material material;
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f;
		public int cullingMask = -1;
		public float[] layerCullDistances = new float[32];

		// The first active camera of the scene.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.objects)
					if (go.activeInHierarchy && go.GetComponent<Camera>() != null)
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class Animator : Behaviour
	{
		// The parameters set, for the host to read.
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public float speed = 1;

		public void SetFloat(string name, float value) { values[name] = value; }

		public void SetBool(string name, bool value) { values[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider { }

	// Its motion is added to the position; the host says whether it stands on the ground.
	public class CharacterController : Collider
	{
		public bool isGrounded = true;

		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Vector3 normal;
	}

	// The stand-in has no colliders: casts find nothing.
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static void IgnoreLayerCollision(int layer1, int layer2) { }

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
		{
			hit = default(RaycastHit);
			return false;
		}
	}

	public static class LayerMask
	{
		static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

		// Each name gets its own number, the same for the whole run.
		public static int NameToLayer(string name)
		{
			if (!layers.TryGetValue(name, out int layer))
				layers[name] = layer = 20 + layers.Count;
			return layer;
		}
	}

	public static class GUI
	{
		// The text areas drawn this frame.
		public static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();

		public static string TextArea(Rect position, string text)
		{
			drawn.Add(new KeyValuePair<Rect, string>(position, text));
			return text;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string name, string value) { fields[name] = value; }
	}

	// Sends nothing over the network: it records what it was given and is done at once.
	public class WWW
	{
		public static readonly List<WWW> made = new List<WWW>();
		public readonly string url;
		public readonly WWWForm form;

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			this.form = form;
			made.Add(this);
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }
}
