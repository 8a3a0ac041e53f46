// Stand-in for the Unity engine (namespace UnityEngine), which can't run here. A plain scene of objects
// and components, the player loop that the host (the example or a test) calls once a frame, the math
// types, PlayerPrefs in memory, the device as the host sets it and blank placeholder assets. It renders
// nothing; it holds only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastId;
		readonly int id = ++lastId;
		internal bool destroyed;
		public virtual string name { get; set; }

		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		// A GameObject leaves the scene at once, with its components.
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null) {
				GameObject.scene.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		// There is one scene, so nothing is ever unloaded.
		public static void DontDestroyOnLoad(Object target) { }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// The components of active objects; the array is of the asked type, as the engine's is.
		public static Object[] FindObjectsOfType(Type type) {
			Component[] found = GameObject.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public bool isStatic;
		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		// Behaviours added while the object was inactive wake when it is activated.
		public void SetActive(bool value) {
			active = value;
			if (value) foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
		}

		// The component is in place, and so findable, before its Awake runs.
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (active && component is MonoBehaviour) ((MonoBehaviour)(Component)component).Wake();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Active().FirstOrDefault(g => g.name == name); }

		// Calls the named method, of any visibility and without arguments, on each behaviour.
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName);
		}

		internal static List<GameObject> Active() { return scene.Where(g => g.active).ToList(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	// No rotation: the position is the parent's position plus the local one.
	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return parentTransform != null ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform != null ? value - parentTransform.position : value; }
		}

		// The world position stays when the parent changes.
		public Transform parent {
			get { return parentTransform; }
			set { Vector3 world = position; parentTransform = value; position = world; }
		}
	}

	public class MonoBehaviour : Component {
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public float resumeAt; }
		static readonly List<Routine> routines = new List<Routine>();
		bool awake, started;

		internal void Wake() { if (!awake) { awake = true; Call("Awake"); } }

		// As in the engine, an exception in a message is logged and the frame goes on.
		internal void Call(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				if (method != null) method.Invoke(this, null);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		// Runs to the first yield at once; a WaitForSeconds resumes it in the first frame that reaches it.
		public void StartCoroutine(IEnumerator routine) { Step(new Routine { owner = this, steps = routine }); }

		public void StopAllCoroutines() { routines.RemoveAll(r => r.owner == this); }

		static void Step(Routine routine) {
			if (!routine.steps.MoveNext()) return;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
			routines.Add(routine);
		}

		// One frame of the player loop, on active objects only.
		internal static void PlayFrame() {
			foreach (MonoBehaviour b in Running()) if (!b.started) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in Running()) if (b.started) b.Call("Update");
			routines.RemoveAll(r => !r.owner);
			foreach (Routine r in routines.ToList()) {
				if (routines.Contains(r) && r.owner && r.owner.gameObject.activeSelf && Time.time >= r.resumeAt) {
					routines.Remove(r);
					Step(r);
				}
			}
			foreach (MonoBehaviour b in Running()) if (b.started) b.Call("LateUpdate");
		}

		static List<MonoBehaviour> Running() {
			return GameObject.Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application {
		// False (edit mode) until the host sets it, as pressing Play does.
		public static bool isPlaying { get; set; }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;

		// The player loop, called by the host once a frame: Start once, Update, due coroutines, LateUpdate.
		public static void PlayFrame(float deltaTime) {
			Time.time += deltaTime;
			Input.NextFrame();
			MonoBehaviour.PlayFrame();
		}
	}

	public enum RuntimePlatform { LinuxEditor, Android }

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1f;
	}

	// In memory.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		static T Get<T>(string key, T defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }
	}

	// The device, as the host sets it. A key that the host presses counts as down in the next frame.
	public static class Input {
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Vector3 acceleration { get; set; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static void PressKey(KeyCode key) { pressed.Add(key); }
		internal static void NextFrame() { down.Clear(); down.UnionWith(pressed); pressed.Clear(); }
	}

	public enum KeyCode { Escape }

	public static class Screen {
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 1280;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp01((value - a) / (b - a)) : 0f; }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		static float Clamp01(float t) { return t < 0f ? 0f : t > 1f ? 1f : t; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector2 && this == (Vector2)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color operator *(Color x, Color y) { return new Color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a); }
		public static Color operator *(Color x, float d) { return new Color(x.r * d, x.g * d, x.b * d, x.a * d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public class Shader : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { }
	}

	public class RenderTexture : Texture { }

	public class Mesh : Object {
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int vertexCount { get { return vertices.Length; } }
	}

	// Keeps each value it is set, for the Get of the same name.
	public class Material : Object {
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Shader shader = new Shader { name = "Blank" };
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetColor(string name, Color value) { values[name] = value; }
		public Color GetColor(string name) { return Get<Color>(name); }
		public void SetTexture(string name, Texture value) { values[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name); }
		public void SetVector(string name, Vector3 value) { values[name] = value; }
		public Vector3 GetVector(string name) { return Get<Vector3>(name); }
		public void SetTextureScale(string name, Vector2 value) { values[name + "_ST"] = value; }
		public Vector2 GetTextureScale(string name) { return Get<Vector2>(name + "_ST"); }
		T Get<T>(string name) { object v; return values.TryGetValue(name, out v) ? (T)v : default(T); }
	}

	// The art is missing: each path gives a blank asset of the asked type, named after its last segment,
	// the same one for the same path.
	public static class Resources {
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		public static Object Load(string path, Type systemTypeInstance) {
			string key = systemTypeInstance.FullName + ":" + path;
			Object asset;
			if (!loaded.TryGetValue(key, out asset)) {
				asset = (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = path.Substring(path.LastIndexOf('/') + 1);
				loaded[key] = asset;
			}
			return asset;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
		public Material sharedMaterial;
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component {
		public Mesh sharedMesh;
	}

	public class Light : Component {
		public Color color = Color.white;
		public float intensity = 1f;
	}

	public class Camera : Component { }

	public class Collider : Component { }

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics {
		// The nearest active box (position ± size / 2) that the ray enters ahead of its origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider))) {
				Vector3 min = box.transform.position - box.size * 0.5f, max = box.transform.position + box.size * 0.5f;
				float enter = float.MinValue, exit = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					if (direction[i] == 0f) {
						if (origin[i] < min[i] || origin[i] > max[i]) exit = -1f;
						continue;
					}
					float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0f && enter <= exit && enter < nearest) {
					nearest = enter;
					hitInfo.point = origin + direction * enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	// The scene view's stand-in: prints what it draws.
	public static class Gizmos {
		public static Color color { get; set; } = Color.white;
		public static void DrawWireCube(Vector3 center, Vector3 size) { Debug.Log("Gizmos.DrawWireCube " + center + " size " + size + " " + color); }
		public static void DrawSphere(Vector3 center, float radius) { Debug.Log("Gizmos.DrawSphere " + center + " radius " + radius.ToString(CultureInfo.InvariantCulture) + " " + color); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
