// Stand-in for the Unity engine's input, time, screen, application, GUI, physics queries and log,
// not the engine itself: the host sets the input and reads what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Return = 13, Escape = 27 }

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();

		public static float GetAxis (string name) { return axes.TryGetValue(name, out float value) ? value : 0; }
		public static bool GetButton (string name) { return buttons.Contains(name); }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key) && !keysLastFrame.Contains(key); }

		// Host: what the player holds from the next frame on.
		public static void SetAxis (string name, float value) { axes[name] = value; }
		public static void SetButton (string name, bool held) { if (held) buttons.Add(name); else buttons.Remove(name); }
		public static void SetKey (KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }

		internal static void EndFrame ()
		{
			keysLastFrame.Clear();
			keysLastFrame.UnionWith(keys);
		}

		internal static void Clear ()
		{
			axes.Clear();
			buttons.Clear();
			keys.Clear();
			keysLastFrame.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static int frameCount;
		// One fixed frame of 0.02 s, scaled.
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static int loadedLevel;
		// Host: set when the scripts load a level, for the host to build it.
		public static bool isLoadingLevel;
		public static bool quitRequested;

		public static void LoadLevel (int index)
		{
			Engine.Unload();
			loadedLevel = index;
			isLoadingLevel = true;
		}

		public static void Quit () { quitRequested = true; }
	}

	public static class GUI
	{
		// Host: what the last OnGUI pass drew.
		public static readonly List<(string kind, string text, Rect position)> drawn = new List<(string, string, Rect)>();
		internal static bool inPass;
		internal static string clicked;

		// Host: the button with this text is clicked in the next frame.
		public static void Click (string text) { clicked = text; }

		public static void Box (Rect position, string text) { Draw("Box", position, text); }

		public static bool Button (Rect position, string text)
		{
			Draw("Button", position, text);
			return text == clicked;
		}

		// Outside the OnGUI pass Unity refuses to draw and throws.
		static void Draw (string kind, Rect position, string text)
		{
			if (!inPass)
				throw new ArgumentException("GUI functions can only be called from inside OnGUI");
			drawn.Add((kind, text, position));
		}
	}

	public static class Physics
	{
		// The live colliders whose box, rotation ignored, comes within radius of the position.
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Engine.Live().OfType<Collider>().Where(c => Reach(c.transform, position) <= radius * radius).ToArray();
		}

		static float Reach (Transform box, Vector3 p)
		{
			float dx = Gap(p.x, box.position.x, box.localScale.x);
			float dy = Gap(p.y, box.position.y, box.localScale.y);
			float dz = Gap(p.z, box.position.z, box.localScale.z);
			return dx * dx + dy * dy + dz * dz;
		}

		static float Gap (float p, float centre, float size) { return Math.Max(Math.Abs(p - centre) - Math.Abs(size) / 2, 0); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine(message); }
	}
}
