// Stand-in for the Unity engine: vectors, the camera, mouse rays and particles.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0, 1);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
	}

	public struct Ray {

		public Vector3 origin;
	}

	public struct RaycastHit {

		public Collider collider;
	}

	public class Camera : Component {

		/// <summary>
		/// The first camera of an active object, or null.
		/// </summary>
		public static Camera main { get { return Engine.live.Where (obj => obj.activeSelf).Select (obj => obj.GetComponent<Camera> ()).FirstOrDefault (camera => camera != null); } }

		/// <summary>
		/// Screen points are world points here: the ray starts at the point, from the camera's depth.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray { origin = new Vector3 (position.x, position.y, transform.position.z) };
		}
	}

	public static class Physics {

		/// <summary>
		/// Hits the active object whose Collider box, its position plus or minus half its scale in x
		/// and y, holds the ray's point.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			foreach (GameObject obj in Engine.live) {
				Vector3 position = obj.transform.position;
				Vector3 scale = obj.transform.localScale;
				if (obj.activeSelf && obj.GetComponent<Collider> () != null
				    && Math.Abs (ray.origin.x - position.x) <= scale.x / 2 && Math.Abs (ray.origin.y - position.y) <= scale.y / 2) {
					hit.collider = obj.GetComponent<Collider> ();
					return true;
				}
			}
			return false;
		}
	}

	public class ParticleSystem : Component {

		public struct Particle {

			public Vector3 position;
			public float lifetime;
		}

		public bool playOnAwake = true;
		List<Particle> particles = new List<Particle> ();

		public int GetParticles (Particle[] buffer)
		{
			int count = Math.Min (buffer.Length, particles.Count);
			particles.CopyTo (0, buffer, 0, count);
			return count;
		}

		/// <summary>
		/// A particle whose lifetime is 0 is gone.
		/// </summary>
		public void SetParticles (Particle[] buffer, int size)
		{
			particles = buffer.Take (size).Where (particle => particle.lifetime > 0).ToList ();
		}
	}
}
