// Stand-in for the Unity engine (UnityEngine): colliders, bodies and ray casts. The simulation
// is not rebuilt: the host sends the trigger and collision messages itself. Not Unity's code.
using System;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public struct WheelHit
	{
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 centerOfMass;
		public RigidbodyInterpolation interpolation;
	}

	public class Collision
	{
		public Collider collider;
		public Collision (Collider collider) { this.collider = collider; }
	}

	public class ControllerColliderHit
	{
		public Collider collider;
		public ControllerColliderHit (Collider collider) { this.collider = collider; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray.origin, ray.direction, out hit, float.PositiveInfinity); }

		/// <summary>The nearest enabled BoxCollider of an active object that the ray meets within distance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit ();
			hit.distance = distance;
			direction = direction.normalized;
			foreach (GameObject o in Host.objects)
				foreach (Component c in o.components) {
					// Colliders other than BoxCollider are never hit here, while Unity's ray casts
					// meet every collider type.
					BoxCollider box = c as BoxCollider;
					if (box == null || !box.enabled || !o.activeInHierarchy)
						continue;
					Vector3 start = o.transform.InverseTransformPoint (origin);
					float[] s = { start.x - box.center.x, start.y - box.center.y, start.z - box.center.z };
					Vector3 along = o.transform.InverseTransformPoint (origin + direction) - start;
					float[] d = { along.x, along.y, along.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
					// A ray that starts inside a box hits it at distance 0 here, while Unity does
					// not report colliders that contain the ray's origin.
					float near = 0, far = hit.distance;
					for (int i = 0; i < 3 && near <= far; i++) {
						if (Math.Abs (d [i]) < 1e-9) {
							if (Math.Abs (s [i]) > half [i])
								far = -1;
							continue;
						}
						float t1 = (-half [i] - s [i]) / d [i], t2 = (half [i] - s [i]) / d [i];
						near = Math.Max (near, Math.Min (t1, t2));
						far = Math.Min (far, Math.Max (t1, t2));
					}
					if (near <= far && (hit.collider == null || near < hit.distance)) {
						hit.collider = box;
						hit.distance = near;
					}
				}
			return hit.collider != null;
		}
	}
}
