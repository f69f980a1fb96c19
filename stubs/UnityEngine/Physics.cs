// A plain stand-in for the Unity engine, which is not rebuilt here: no physics engine or renderer,
// only boxes that fall, rest and touch, rays along +z, and cameras that call their scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component { }

	/// <summary>An axis-aligned box around its object's world position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
		internal Vector3 min => transform.position + center - size * 0.5f;
		internal Vector3 max => transform.position + center + size * 0.5f;
	}

	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		/// <summary>VelocityChange adds straight to the velocity.</summary>
		public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		const float Touching = 1e-3f;
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>The ray goes along +z, the way the game's cameras look; the nearest box it passes through is hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			var o = ray.origin;
			hitInfo = new RaycastHit
			{
				collider = Engine.All<BoxCollider>()
					.Where(c => c.min.x <= o.x && o.x <= c.max.x && c.min.y <= o.y && o.y <= c.max.y && c.max.z >= o.z)
					.OrderBy(c => c.min.z).FirstOrDefault()
			};
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Gravity moves every active non-kinematic body; one that comes down onto a box rests on its
		/// top. Then OnCollisionEnter goes to both objects of each pair of boxes that begin to touch.
		/// </summary>
		internal static void Step()
		{
			var boxes = Engine.All<BoxCollider>();
			foreach (var body in Engine.All<Rigidbody>().Where(b => !b.isKinematic))
			{
				var own = body.GetComponent<BoxCollider>();
				float before = Low(body, own).y;
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
				Vector3 low = Low(body, own), high = own == null ? low : own.max;
				var ice = boxes.Where(c => c != own && c.max.y <= before + Touching && c.max.y > low.y
					&& low.x <= c.max.x && high.x >= c.min.x && low.z <= c.max.z && high.z >= c.min.z)
					.OrderByDescending(c => c.max.y).FirstOrDefault();
				if (ice != null)
				{
					body.transform.position += new Vector3(0f, ice.max.y - low.y, 0f);
					body.velocity = new Vector3(0f, 0f, 0f);
				}
			}
			var touching = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.min.x > b.max.x + Touching || b.min.x > a.max.x + Touching || a.min.y > b.max.y + Touching
						|| b.min.y > a.max.y + Touching || a.min.z > b.max.z + Touching || b.min.z > a.max.z + Touching)
						continue;
					touching.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					Collide(a, b.gameObject);
					Collide(b, a.gameObject);
				}
			contacts = touching;
		}

		/// <summary>The body's lowest corner: its box's, or its position where it has none.</summary>
		static Vector3 Low(Rigidbody body, BoxCollider own) => own == null ? body.transform.position : own.min;

		static void Collide(Collider box, GameObject other)
		{
			foreach (var b in box.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (b.enabled && b.gameObject.activeInHierarchy) Engine.Send(b, "OnCollisionEnter", new Collision { gameObject = other });
		}
	}

	public class Camera : Behaviour
	{
		public Matrix4x4 projectionMatrix = Matrix4x4.identity;

		/// <summary>The first active, enabled camera.</summary>
		public static Camera main => Engine.All<Camera>().FirstOrDefault(c => c.enabled);

		public void ResetProjectionMatrix() => projectionMatrix = Matrix4x4.identity;
		/// <summary>Nothing here sets a world-to-camera matrix, so there is none to reset.</summary>
		public void ResetWorldToCameraMatrix() { }
		/// <summary>A screen point maps one to one onto the camera's x-y plane.</summary>
		public Ray ScreenPointToRay(Vector2 position) =>
			new Ray(transform.position + new Vector3(position.x, position.y, 0f), new Vector3(0f, 0f, 1f));
	}

	public static class GL
	{
		public static bool invertCulling;
	}
}
