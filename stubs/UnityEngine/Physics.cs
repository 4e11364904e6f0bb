// Stand-in for the engine's physics (not the engine): box colliders and ray casts against them, through
// the whole transform hierarchy (position, rotation and scale).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>Added to an object with a renderer, it fits the renderer's local bounds, as in the engine.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void OnAdded()
		{
			Renderer renderer = GetComponent<Renderer>();
			if (renderer != null)
			{
				Bounds local = renderer.localBounds;
				center = local.center;
				size = local.size;
			}
		}

		/// <summary>
		/// The distance along the ray to the box's surface, or -1 when the ray misses it. Worked out in the
		/// box's world axes, so a box scaled flat (0 on an axis) is still hit where the ray crosses it.
		/// </summary>
		internal float Intersect(Ray ray)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 offset = ray.origin - transform.TransformPoint(center);
			float near = float.MinValue;
			float far = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				Vector3 unit = axis == 0 ? Vector3.right : (axis == 1 ? Vector3.up : Vector3.forward);
				Vector3 worldAxis = transform.rotation * unit;
				float half = System.Math.Abs(Vector3.Dot(Vector3.Scale(scale, size), unit)) * 0.5f;
				float o = Vector3.Dot(offset, worldAxis);
				float d = Vector3.Dot(ray.direction, worldAxis);
				if (System.Math.Abs(d) < 1E-12f)
				{
					if (!(o >= -half && o <= half)) return -1f;
					continue;
				}
				float t1 = (-half - o) / d;
				float t2 = (half - o) / d;
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			return near <= far && near >= 0f ? near : -1f;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider of an active object within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider collider in Engine.Find<BoxCollider>())
			{
				if (!collider.enabled) continue;
				float distance = collider.Intersect(ray);
				if (distance >= 0f && distance <= maxDistance && distance < nearest)
				{
					nearest = distance;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
