// Stand-in for the Unity engine API that the game's scripts call, not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	// Stand-in only: one frame of 1/60 s in Unity's order; true when it ended by loading a scene.
	public static class Engine
	{
		public static bool Frame()
		{
			MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in live.Where(b => !b.started && Running(b)))
			{
				b.started = true;
				MonoBehaviour.Call(b, "Start");
			}
			if (Time.timeScale > 0) Physics.Triggers();
			foreach (MonoBehaviour b in live)
				if (b.started && Running(b)) MonoBehaviour.Call(b, "Update");
			Input.down.Clear();
			Input.mouseX = 0;
			return SceneManager.Apply();
		}

		static bool Running(MonoBehaviour b) => !b.dead && b.gameObject.activeInHierarchy;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => timeScale / 60;
	}

	public enum KeyCode { A, D, P, R, S, W, Mouse0 }

	public static class Input
	{
		// Stand-in only: set by the example.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static float mouseX;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && down.Contains(KeyCode.Mouse0);
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX
			: axisName == "Horizontal" ? Axis(KeyCode.D) - Axis(KeyCode.A) : Axis(KeyCode.W) - Axis(KeyCode.S);
		static float Axis(KeyCode key) => held.Contains(key) ? 1 : 0;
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
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 zero => default;
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		internal float yaw;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { yaw = y };
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { yaw = a.yaw + b.yaw };

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float c = (float)Math.Cos(q.yaw * Math.PI / 180), s = (float)Math.Sin(q.yaw * Math.PI / 180);
			return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}

	// A box about its object's position, along the axes.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Camera : Component
	{
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		// An 800 x 600 screen, origin at the bottom left, 60 degrees high.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float f = (float)Math.Tan(Math.PI / 6) / 300;
			return new Ray { origin = transform.position, direction = transform.localRotation * new Vector3((pos.x - 400) * f, (pos.y - 300) * f, 1) };
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				Vector3 o = ray.origin - c.transform.position, d = ray.direction;
				float near = 0, far = float.MaxValue;
				int face = 0;
				for (int i = 0; i < 3; i++)
				{
					float t1 = (-c.size[i] / 2 - o[i]) / d[i], t2 = (c.size[i] / 2 - o[i]) / d[i];
					if (Math.Min(t1, t2) > near) (near, face) = (Math.Min(t1, t2), i);
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > 0 && near <= far && near < best)
				{
					best = near;
					float n = -Math.Sign(d[face]);
					hitInfo.point = ray.origin + d * near;
					hitInfo.normal = new Vector3(face == 0 ? n : 0, face == 1 ? n : 0, face == 2 ? n : 0);
				}
			}
			return best < float.MaxValue;
		}

		// OnTriggerEnter goes to both objects when two boxes start to overlap.
		internal static void Triggers()
		{
			Collider[] all = Object.FindObjectsOfType<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (Enumerable.Range(0, 3).All(k => Math.Abs((all[i].transform.position - all[j].transform.position)[k]) * 2 < all[i].size[k] + all[j].size[k]))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Except(touching).ToArray())
			{
				Enter(a, b);
				Enter(b, a);
			}
			touching = now;
		}

		static void Enter(Collider self, Collider other)
		{
			if (!self.dead && !other.dead)
				foreach (Component c in self.gameObject.components.ToArray()) MonoBehaviour.Call(c, "OnTriggerEnter", other);
		}
	}

	public enum LightType { Spot, Point }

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
		public string text = "";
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

		// The old scene's objects go, sceneLoaded builds the new one, then it wakes.
		internal static bool Apply()
		{
			if (pending == null) return false;
			GameObject.scene.ForEach(g => g.destroyed = true);
			GameObject.scene.Clear();
			active = new Scene { name = pending };
			pending = null;
			sceneLoaded?.Invoke(active);
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) b.Wake();
			return true;
		}
	}
}
