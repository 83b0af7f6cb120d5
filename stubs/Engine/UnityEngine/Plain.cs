// Stand-in for the engine's rendering, sound, screen, input and physics types (UnityEngine). They
// keep their state for the scripts to read and print only what a person would see.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { DXT1 }

	public class Texture2D : Texture
	{
		public static Texture2D whiteTexture = new Texture2D(4, 4) { name = "whiteTexture" };

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// The format and mipmap arguments are ignored in this stub, whereas Unity allocates the
		/// texture in that format, with a mip chain when mipmap is true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
	}

	public class MovieTexture : Texture
	{
		public bool isReadyToPlay, isPlaying;
		public AudioClip audioClip;
		/// <summary>
		/// In this stub this only sets the flag, unlike Unity, which starts playing the movie.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;

		/// <summary>The enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Player.Live())
				{
					Camera cam = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && cam && cam.enabled) return cam;
				}
				return null;
			}
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute, loop, playOnAwake = true, isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Font : Object { }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		internal static string typed;
		public static Color color = Color.white;

		/// <summary>Draws a texture on the screen; there is no screen here.</summary>
		public static void DrawTexture(Rect position, Texture image) { }

		/// <summary>Returns what the player typed since the last call, cut to maxLength, else the text given.</summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			if (typed == null) return text;
			string result = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			typed = null;
			return result;
		}
	}

	public static class Screen
	{
		private static bool full;
		public static bool lockCursor;
		public static int width = 960, height = 600;

		public static bool fullScreen
		{
			get { return full; }
			set { full = value; Player.Print("fullScreen " + value); }
		}
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		private static QualityLevel level = QualityLevel.Good;

		public static QualityLevel currentLevel
		{
			get { return level; }
			set { level = value; Player.Print("quality " + value); }
		}
	}

	public static class SystemInfo
	{
		/// <summary>This machine's memory in MB.</summary>
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool fire1;
		internal static int fire1DownFrame = -1, fire1UpFrame = -1;

		/// <summary>
		/// This stub always returns 0 for any axis, whereas Unity returns the axis's current input
		/// value and throws for an axis name that is not set up.
		/// </summary>
		public static float GetAxis(string axisName) { return 0; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && fire1DownFrame == Player.frame; }
		public static bool GetButtonUp(string buttonName) { return buttonName == "Fire1" && fire1UpFrame == Player.frame; }
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
		public Vector3 velocity, angularVelocity;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		/// <summary>The URL of the page folder that the host serves the game from; set by the host.</summary>
		public static string dataPath;

		public static void LoadLevel(string name) { Player.pendingLevel = name; }
		public static void OpenURL(string url) { Player.Print("OpenURL " + url); }

		public static void ExternalCall(string functionName, params object[] args)
		{
			Player.Print("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
