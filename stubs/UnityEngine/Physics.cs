// Stands in for the Unity engine's physics: sphere colliders, moving rigidbodies, character controllers and contact messages.
using System.Collections.Generic;

namespace UnityEngine
{
	// A sphere of radius around center, in the object's own space
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
		public Vector3 center;

		internal Vector3 worldCenter => transform.position + transform.rotation * center;
		internal bool live => enabled && !gameObject.destroyed && gameObject.activeInHierarchy;
		internal bool Touches(Collider other) => Vector3.Distance(worldCenter, other.worldCenter) < radius + other.radius;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity;

		// Moves unless that runs into a solid collider, which gets reported to this object's scripts
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position, before = worldCenter;
			transform.position = from + motion;
			var hits = new List<Collider>();
			foreach (Collider other in Physics.Live())
				if (!other.isTrigger && other.transform.root != transform.root && Touches(other)
					&& Vector3.Distance(worldCenter, other.worldCenter) < Vector3.Distance(before, other.worldCenter))
					hits.Add(other);
			// In this stub a blocked move is undone completely, whereas Unity's
			// CharacterController slides along the surface and keeps the rest of the motion.
			if (hits.Count > 0) transform.position = from;
			velocity = Time.deltaTime > 0 ? (transform.position - from) / Time.deltaTime : Vector3.zero;
			foreach (Collider other in hits)
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = other.gameObject, collider = other });
		}
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Live()
		{
			var live = new List<Collider>();
			foreach (GameObject o in Engine.objects)
				foreach (Component c in o.components)
					if (c is Collider col && col.live) live.Add(col);
			return live;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Live().FindAll(c => Vector3.Distance(position, c.worldCenter) < radius + c.radius).ToArray();

		// Moves the rigidbodies, then tells each pair of objects that has just come to touch
		internal static void Step()
		{
			// Rigidbodies here move by their velocity alone, with no gravity, drag or mass,
			// whereas in Unity a rigidbody falls under gravity by default.
			foreach (GameObject o in Engine.objects)
				if (o.activeInHierarchy && o.GetComponent<Rigidbody>() is Rigidbody body)
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
			List<Collider> live = Live();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					bool moving = a is CharacterController || b is CharacterController || a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null;
					if (moving && a.transform.root != b.transform.root && a.Touches(b)) now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains((a, b)) && a.live && b.live) {
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					} else {
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
					}
				}
			touching = now;
		}
	}
}
