// Plain stand-in of the Unity engine (not Unity): box colliders, a ray cast and a small physics step.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		const float Slack = 1e-4f;

		// The nearest box the ray meets, triggers included.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider box in Colliders())
			{
				// enter starts at 0, so a box around the ray's origin is hit at distance 0, unlike
				// Unity, where Raycast does not detect a collider that the ray starts inside.
				float enter = 0, leave = float.MaxValue;
				for (int axis = 0; axis < 3 && enter <= leave; axis++)
				{
					float origin = ray.origin[axis], step = ray.direction[axis];
					if (step == 0)
					{
						if (origin < box.min[axis] || origin > box.max[axis]) leave = -1;
						continue;
					}
					float a = (box.min[axis] - origin) / step, b = (box.max[axis] - origin) / step;
					enter = System.Math.Max(enter, System.Math.Min(a, b));
					leave = System.Math.Min(leave, System.Math.Max(a, b));
				}
				if (enter <= leave && enter < nearest)
				{
					nearest = enter;
					hitInfo.point = ray.origin + ray.direction * enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		// One frame: kinematic bodies move and push, the others fall and rest, triggers are told.
		internal static void Step()
		{
			List<Collider> boxes = Colliders();
			List<Rigidbody> bodies = Host.Live().ConvertAll(obj => obj.rigidbody).FindAll(body => body != null);
			foreach (Rigidbody mover in bodies)
			{
				if (mover.target == null) continue;
				Collider pusher = mover.gameObject.GetComponent<Collider>();
				List<Rigidbody> overlapped = bodies.FindAll(body => pusher != null && body.gameObject.GetComponent<Collider>() is Collider box && Overlap(pusher, box));
				Vector3 shift = mover.target.Value - mover.position;
				mover.position = mover.target.Value;
				mover.target = null;
				int axis = System.Math.Abs(shift.x) > System.Math.Abs(shift.z) ? 0 : 2;
				axis = System.Math.Abs(shift.y) > System.Math.Abs(shift[axis]) ? 1 : axis;
				if (pusher == null || shift[axis] == 0) continue;
				// Only what the move itself runs into is pushed.
				foreach (Rigidbody body in bodies)
				{
					Collider box = body.gameObject.GetComponent<Collider>();
					if (body.isKinematic || box == null || overlapped.Contains(body) || !Overlap(pusher, box)) continue;
					Vector3 place = body.position;
					place[axis] = shift[axis] < 0 ? pusher.min[axis] - box.size[axis] / 2 : pusher.max[axis] + box.size[axis] / 2;
					body.position = place;
				}
			}
			foreach (Rigidbody body in bodies)
			{
				if (body.isKinematic) continue;
				body.velocity += gravity * Time.deltaTime;
				Vector3 from = body.position, to = from + body.velocity * Time.deltaTime;
				Collider own = body.gameObject.GetComponent<Collider>();
				if (own != null && body.velocity.y < 0)
				{
					float half = own.size.y / 2, floor = float.MinValue;
					foreach (Collider box in boxes)
					{
						Rigidbody holder = box.rigidbody;
						if (box.isTrigger || (holder != null && !holder.isKinematic)) continue;
						float top = box.max.y;
						if (from.y - half >= top - Slack && to.y - half < top && top > floor
							&& to.x >= box.min.x && to.x <= box.max.x && to.z >= box.min.z && to.z <= box.max.z)
							floor = top;
					}
					if (floor > float.MinValue)
					{
						to.y = floor + half;
						body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
					}
				}
				body.position = to;
			}
			foreach (Rigidbody body in bodies)
			{
				Collider own = body.gameObject.GetComponent<Collider>();
				if (own == null) continue;
				foreach (Collider trigger in boxes)
				{
					if (!trigger.isTrigger || trigger == own) continue;
					// Only the trigger's own behaviours get OnTriggerEnter in this stub, unlike
					// Unity, which also sends it to the entering body's object.
					if (!Overlap(own, trigger)) touching.Remove((own, trigger));
					else if (touching.Add((own, trigger)))
						foreach (MonoBehaviour behaviour in trigger.gameObject.components.FindAll(c => c is MonoBehaviour))
							Host.Send(behaviour, "OnTriggerEnter", own);
				}
			}
		}

		static bool Overlap(Collider a, Collider b)
		{
			for (int axis = 0; axis < 3; axis++)
				if (a.min[axis] >= b.max[axis] - Slack || b.min[axis] >= a.max[axis] - Slack) return false;
			return true;
		}

		static List<Collider> Colliders()
		{
			return Host.Live().ConvertAll(obj => obj.GetComponent<Collider>()).FindAll(box => box != null);
		}
	}
}
