// Stand-in for the Unity engine API that the game's scripts call, not the engine:
// vectors, turns about the vertical axis, box colliders, triggers, camera rays and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => default;
		public static Vector3 one => new Vector3(1, 1, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => this * (1 / magnitude);

		public float this[int i]
		{
			get => i == 0 ? x : i == 1 ? y : z;
			set
			{
				if (i == 0) x = value;
				else if (i == 1) y = value;
				else z = value;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// Only turns about the vertical axis: the scripts turn nothing else.
	public struct Quaternion
	{
		internal float yaw;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { yaw = y };
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { yaw = a.yaw + b.yaw };

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = q.yaw * Math.PI / 180;
			float c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}

	// An axis-aligned box about its object's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		// The screen is 800 x 600 pixels, origin at the bottom left.
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float f = (float)Math.Tan(fieldOfView * Math.PI / 360) / 300;
			return new Ray(transform.position, transform.rotation * new Vector3((pos.x - 400) * f, (pos.y - 300) * f, 1));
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
				Vector3 o = ray.origin - c.transform.position, normal = default;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float h = c.size[i] / 2, d = ray.direction[i];
					if (d == 0)
					{
						if (Math.Abs(o[i]) > h) far = -1;
						continue;
					}
					float t1 = (-h - o[i]) / d, t2 = (h - o[i]) / d;
					if (Math.Min(t1, t2) > near)
					{
						near = Math.Min(t1, t2);
						normal = default;
						normal[i] = -Math.Sign(d);
					}
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near > 0 && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, normal = normal };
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
					if (Enumerable.Range(0, 3).All(k => Math.Abs(all[i].transform.position[k] - all[j].transform.position[k]) * 2 < all[i].size[k] + all[j].size[k]))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToArray())
			{
				Enter(a, b);
				Enter(b, a);
			}
			touching = now;
		}

		static void Enter(Collider self, Collider other)
		{
			if (self.dead || other.dead) return;
			foreach (Component c in self.gameObject.components.ToArray()) MonoBehaviour.Call(c, "OnTriggerEnter", other);
		}
	}
}
