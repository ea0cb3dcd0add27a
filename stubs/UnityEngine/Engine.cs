// Stand-in for the Unity engine API that the game's scripts call, not the engine:
// the frame loop, scenes, time, input, cursor, application, light, sound and UI text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	// Stand-in only: what the engine does each frame, in Unity's order.
	public static class Engine
	{
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// Runs one frame of 1/60 s; true when it ended by loading a scene.
		public static bool Frame()
		{
			MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in live)
				if (b.awake && !b.started && Running(b))
				{
					b.started = true;
					MonoBehaviour.Call(b, "Start");
				}
			if (Time.timeScale > 0) Physics.Triggers();
			foreach (MonoBehaviour b in live)
				if (b.started && Running(b)) MonoBehaviour.Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (Running(c.owner))
				{
					c.Step();
					if (c.done) coroutines.Remove(c);
				}
			Input.down.Clear();
			Input.mouseX = 0;
			Input.mouseDown = false;
			return SceneManager.Apply();
		}

		static bool Running(MonoBehaviour b) => !b.dead && b.gameObject.activeInHierarchy;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => timeScale / 60;
	}

	public enum KeyCode { A, D, P, R, S, W }

	public static class Input
	{
		// Stand-in only: set by the example; the frame loop clears the one-frame ones.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static float mouseX;
		public static bool mouseDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		public static float GetAxis(string axisName) =>
			axisName == "Mouse X" ? mouseX
			: axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A)
			: axisName == "Vertical" ? Axis(KeyCode.W, KeyCode.S) : 0;

		static float Axis(KeyCode plus, KeyCode minus) => (held.Contains(plus) ? 1 : 0) - (held.Contains(minus) ? 1 : 0);
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor
	{
		public static CursorLockMode lockState;
		public static bool visible = true;
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit()
		{
			Console.WriteLine("Application quits");
			quitting?.Invoke();
		}

		public static void OpenURL(string url) => Console.WriteLine("Opens URL " + url);
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public enum LightType { Spot, Directional, Point }

	public class Light : Component
	{
		public LightType type = LightType.Point;
		public float intensity = 1;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip != null) Console.WriteLine("Plays sound " + clip.name);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public string path => "Assets/Scenes/" + name + ".unity";
		public GameObject[] GetRootGameObjects() => GameObject.scene.Where(g => g.transform.parent == null).ToArray();
	}

	public static class SceneManager
	{
		static Scene active;
		static string pending;

		public static event Action<Scene> sceneLoaded;

		public static void LoadScene(string sceneNameOrPath) => pending = Path.GetFileNameWithoutExtension(sceneNameOrPath);
		public static Scene GetActiveScene() => active;
		public static Scene GetSceneAt(int index) => active;

		// At the end of a frame: the old scene's objects go, the new scene is built, then wakes.
		internal static bool Apply()
		{
			if (pending == null) return false;
			foreach (GameObject g in GameObject.scene) g.destroyed = true;
			GameObject.scene.Clear();
			Engine.coroutines.Clear();
			active = new Scene { name = pending };
			pending = null;
			GameObject.holdWake = true;
			sceneLoaded?.Invoke(active);
			GameObject.holdWake = false;
			foreach (Component c in Object.FindObjectsOfType<Component>()) c.Wake();
			return true;
		}
	}
}
