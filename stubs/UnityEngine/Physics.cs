// Stand-in for Unity's colliders and ray casts: Physics2D.Raycast is a point test against 2D boxes, Physics.Raycast hits 3D boxes, nearest first.
namespace UnityEngine
{
	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Physics
	{
		// The nearest active, enabled BoxCollider that the ray enters (one that contains the origin is not hit).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float best = float.MaxValue;
			foreach (GameObject go in Engine.AllGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					if (!box.enabled) continue;
					Transform t = go.transform;
					Vector3 o = t.InverseTransformPoint(ray.origin), d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
					float enter = 0, exit = float.MaxValue;
					if (!Slab(o.x, d.x, box.center.x, box.size.x, ref enter, ref exit) || !Slab(o.y, d.y, box.center.y, box.size.y, ref enter, ref exit)
						|| !Slab(o.z, d.z, box.center.z, box.size.z, ref enter, ref exit) || enter <= 0 || enter >= best) continue;
					best = enter;
					hitInfo = new RaycastHit { collider = box };
				}
			}
			return hitInfo.collider != null;
		}

		// Narrows [enter, exit] to where origin + s * dir lies inside [center - size/2, center + size/2] on one axis.
		static bool Slab(float o, float d, float center, float size, ref float enter, ref float exit)
		{
			float lo = center - System.Math.Abs(size) / 2, hi = center + System.Math.Abs(size) / 2;
			if (System.Math.Abs(d) < 1e-9f) return o >= lo && o <= hi;
			float a = (lo - o) / d, b = (hi - o) / d;
			if (a > b) { float s = a; a = b; b = s; }
			if (a > enter) enter = a;
			if (b < exit) exit = b;
			return enter <= exit;
		}
	}

	public static class Physics2D
	{
		// Only the point test that Raycast(point, Vector2.zero) makes: the active, enabled BoxCollider2D whose box holds
		// the point; of several, the front-most (smallest world z), and on a tie the one created last.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = default(RaycastHit2D);
			float bestZ = float.MaxValue;
			foreach (GameObject go in Engine.AllGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (BoxCollider2D box in go.GetComponents<BoxCollider2D>())
				{
					Transform t = go.transform;
					float z = t.position.z;
					Vector3 p = t.InverseTransformPoint(new Vector3(origin.x, origin.y, z));
					if (!box.enabled || z > bestZ || System.Math.Abs(p.x - box.offset.x) > System.Math.Abs(box.size.x) / 2
						|| System.Math.Abs(p.y - box.offset.y) > System.Math.Abs(box.size.y) / 2) continue;
					bestZ = z;
					hit.collider = box;
				}
			}
			return hit;
		}
	}
}
