// Stand-in for the Unity engine's API (UnityEngine), which cannot be had here. It holds only the
// members that the scripts in src/ call, plus the few static fields through which the engine's
// part (the example program, the tests) feeds a frame: time, screen, keys and mouse click.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { Escape }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject {

		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;

		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) {
			active = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name on each script of the object, handing it value where the
		/// method takes one. Where no script has it, writes one line naming the object and the message.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component component in components.ToArray()) {
				if (!(component is MonoBehaviour))
					continue;
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length > 1)
					continue;
				object[] args = parameters.Length == 1 ? new object[] { value } : null;
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
				received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine(name + ": " + methodName + " (no receiver)");
		}
	}

	public class Component {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }
	}

	public class MonoBehaviour : Component {
	}

	public class Collider : Component {
	}

	public class Transform : Component {

		public Vector3 position;

		Vector3 angles;

		/// <summary>Each angle is kept within 0 to 360 degrees.</summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		/// <summary>Turns to face the target: yaw from the x/z offset, pitch (down is positive) from the height.</summary>
		public void LookAt(Transform target) {
			float dx = target.position.x - position.x;
			float dy = target.position.y - position.y;
			float dz = target.position.z - position.z;
			double flat = Math.Sqrt(dx * dx + dz * dz);
			eulerAngles = new Vector3(-Degrees(Math.Atan2(dy, flat)), Degrees(Math.Atan2(dx, dz)), 0);
		}

		static float Degrees(double radians) {
			return (float)(radians * 180 / Math.PI);
		}

		static float Wrap(float degrees) {
			degrees %= 360f;
			return degrees < 0 ? (degrees + 360f) % 360f : degrees;
		}
	}

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x, y, z;

		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {

		public float x, y, z, w;

		public static readonly Quaternion identity = new Quaternion { w = 1 };
	}

	public struct Matrix4x4 {

		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		/// <summary>Translation, rotation and scale: the point is scaled, then rotated, then moved.</summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) {
			float x = q.x, y = q.y, z = q.z, w = q.w;
			return new Matrix4x4 {
				m00 = (1 - 2 * (y * y + z * z)) * s.x, m01 = 2 * (x * y - z * w) * s.y, m02 = 2 * (x * z + y * w) * s.z, m03 = pos.x,
				m10 = 2 * (x * y + z * w) * s.x, m11 = (1 - 2 * (x * x + z * z)) * s.y, m12 = 2 * (y * z - x * w) * s.z, m13 = pos.y,
				m20 = 2 * (x * z - y * w) * s.x, m21 = 2 * (y * z + x * w) * s.y, m22 = (1 - 2 * (x * x + y * y)) * s.z, m23 = pos.z,
				m33 = 1
			};
		}
	}

	public struct Rect {

		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Texture {
		public string name;
	}

	public class GUIStyle {
	}

	public static class GUI {

		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		/// <summary>The engine's part: this frame's mouse click in screen pixels from the top left, if any.</summary>
		public static Vector2? click;

		/// <summary>The textures that the current frame drew; the engine's part clears it each frame.</summary>
		public static readonly List<Texture> drawn = new List<Texture>();

		public static void DrawTexture(Rect position, Texture image) {
			drawn.Add(image);
		}

		/// <summary>True when this frame's click, taken back through matrix, falls inside position; the button takes the click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			if (click == null)
				return false;
			float dx = click.Value.x - matrix.m03, dy = click.Value.y - matrix.m13;
			float det = matrix.m00 * matrix.m11 - matrix.m01 * matrix.m10;
			Vector2 point = new Vector2((matrix.m11 * dx - matrix.m01 * dy) / det, (matrix.m00 * dy - matrix.m10 * dx) / det);
			if (!position.Contains(point))
				return false;
			click = null;
			return true;
		}
	}

	public static class Input {

		/// <summary>The engine's part: the keys that went down in this frame.</summary>
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width, height;
	}

	/// <summary>There are no scenes: LoadLevel keeps the name and writes one line.</summary>
	public static class Application {

		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
	}
}
