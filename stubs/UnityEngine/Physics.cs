// Stand-in for the Unity engine: rays against the scene's box colliders.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo);
		}

		// The nearest collider that the ray enters within maxDistance. A collider that holds the
		// origin is not hit; triggers are.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Colliders ()) {
				Vector3 lo = c.min, hi = c.max;
				float near = 0, far = float.PositiveInfinity;
				bool inside = true;
				for (int k = 0; k < 3; k++) {
					inside &= origin [k] > lo [k] && origin [k] < hi [k];
					if (d [k] != 0) {
						float t1 = (lo [k] - origin [k]) / d [k], t2 = (hi [k] - origin [k]) / d [k];
						near = System.Math.Max (near, System.Math.Min (t1, t2));
						far = System.Math.Min (far, System.Math.Max (t1, t2));
					} else if (origin [k] <= lo [k] || origin [k] >= hi [k])
						far = -1;
				}
				if (!inside && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance)) {
					hitInfo.collider = c;
					hitInfo.distance = near;
					hitInfo.point = origin + d * near;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
