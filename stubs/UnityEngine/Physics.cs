// Stand-in for the Unity engine (namespace UnityEngine): box colliders, a camera that looks along
// +z with one world unit a pixel, and ray casts against the colliders of active objects.
using System;

namespace UnityEngine {

	public class Collider : Component {
		public bool isTrigger;
	}

	// An axis-aligned box about the object's position; turns are not followed.
	public class BoxCollider : Collider {

		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min {
			get { return transform.position + center - size * 0.5f; }
		}

		internal Vector3 max {
			get { return transform.position + center + size * 0.5f; }
		}

		internal bool Overlaps (BoxCollider other) {
			for (int axis = 0; axis < 3; axis++) {
				if (min[axis] > other.max[axis] || other.min[axis] > max[axis]) {
					return false;
				}
			}
			return true;
		}

		// The distance along the ray to where it enters the box, or infinity when it misses.
		internal float Enter (Ray ray) {
			float near = 0;
			float far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++) {
				float origin = ray.origin[axis];
				float direction = ray.direction[axis];
				if (direction == 0) {
					if (origin < min[axis] || origin > max[axis]) {
						return float.PositiveInfinity;
					}
					continue;
				}
				float a = (min[axis] - origin) / direction;
				float b = (max[axis] - origin) / direction;
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : float.PositiveInfinity;
		}
	}

	public struct Ray {

		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Transform transform;
	}

	public class Camera : Behaviour {

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
		}
	}

	public static class Physics {

		// The nearest collider of an active object that the ray meets.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (BoxCollider box in PlayerLoop.ActiveColliders()) {
				float distance = box.Enter(ray);
				if (distance < nearest) {
					nearest = distance;
					hitInfo.point = ray.origin + ray.direction * distance;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
