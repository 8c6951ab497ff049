// Stand-in for the Unity engine: plain physics (bodies, box colliders, raycasts) and the camera's projections; see README.md.
using System;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Impulse }

	// mass 1, gravity on y while not kinematic, no collision response
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity, angularVelocity;
		internal Vector3 force;

		public void AddForce(Vector3 force) => this.force += force;

		public void AddRelativeForce(Vector3 force, ForceMode mode) {
			force = transform.rotation * force;
			if (mode == ForceMode.Impulse) velocity += force;
			else this.force += force;
		}
	}

	// an axis-aligned box around the object's position
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min => transform.position - size / 2;
		internal Vector3 max => transform.position + size / 2;

		internal bool Overlaps(Collider other) {
			for (int i = 0; i < 3; i++) {
				if (min[i] > other.max[i] || other.min[i] > max[i]) return false;
			}
			return true;
		}
	}

	public record struct Ray(Vector3 origin, Vector3 direction);

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		// the nearest collider that isn't a trigger
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null && !c.isTrigger)) {
				float near = 0, far = hit.distance;
				for (int i = 0; i < 3; i++) {
					float t1 = (c.min[i] - ray.origin[i]) / ray.direction[i], t2 = (c.max[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far) hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}
	}

	// a perspective camera looking along +z
	public class Camera : Component {
		public float fieldOfView = 60, nearClipPlane = 0.3f;
		public int pixelWidth = 480, pixelHeight = 800;

		public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// world units per pixel at distance z
		float Scale(float z) => (float)Math.Tan(fieldOfView * Math.PI / 360) * z / (pixelHeight / 2f);

		public Vector3 ScreenToWorldPoint(Vector3 p) =>
			transform.position + new Vector3((p.x - pixelWidth / 2f) * Scale(p.z), (p.y - pixelHeight / 2f) * Scale(p.z), p.z);

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3(d.x / Scale(d.z) + pixelWidth / 2f, d.y / Scale(d.z) + pixelHeight / 2f, d.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, (ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position).normalized);
	}
}
