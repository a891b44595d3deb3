// Stand-in for the Unity engine: Collider, BoxCollider, RaycastHit and Physics casts against enabled BoxColliders' world boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		// rotation is ignored: the box stays axis-aligned, scaled by the lossy scale
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	public static class Physics
	{
		// the nearest box hit; a box that holds the ray's origin is not hit
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			RaycastHit[] hits = Cast(new Ray(origin, direction), 0f, maxDistance, false);
			hitInfo = hits.FirstOrDefault();
			return hits.Length > 0;
		}

		// a sphere of the radius swept from point1 (point2 is taken to be the same point): boxes grown by the radius
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance = Mathf.Infinity)
		{
			return Cast(new Ray(point1, direction), radius, maxDistance, true);
		}

		static RaycastHit[] Cast(Ray ray, float grow, float maxDistance, bool hitsInside)
		{
			var hits = new List<RaycastHit>();
			foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!c.enabled) continue;
				Bounds b = c.bounds;
				b.extents += Vector3.one * grow;
				float d;
				if (!b.IntersectRay(ray, out d) || d > maxDistance || (!hitsInside && b.Contains(ray.origin))) continue;
				hits.Add(new RaycastHit { collider = c, point = ray.GetPoint(d), distance = d });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}
}
