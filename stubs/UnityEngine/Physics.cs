// Plain stand-in for the Unity engine, not a physics engine: ray casts against spheres and axis-aligned boxes,
// trigger boxes, and a body driven along its forward axis by its wheels. No collisions, no suspension.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	// Axis-aligned, centred on its transform.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 Extent
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) / 2;
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Transform transform;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public struct JointSpring
	{
		public float spring, damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Component
	{
		public float radius = 0.5f;
		public float mass = 1;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
		public float rpm { get; internal set; }

		// The ground is flat at y = 0.
		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return p.y - radius - suspensionDistance <= 0;
		}
	}

	public static class Physics
	{
		internal static HashSet<(Rigidbody, BoxCollider)> inside = new HashSet<(Rigidbody, BoxCollider)>();

		// The nearest hit among the active sphere and box colliders on the mask's layers.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (GameObject go in GameObject.scene)
			{
				if (((1 << go.layer) & layerMask) == 0 || !go.activeInHierarchy) continue;
				foreach (Collider c in go.components.OfType<Collider>())
					if (Hit(ray, c, out float d, out Vector3 normal) && d <= distance && (!found || d < hitInfo.distance))
					{
						found = true;
						hitInfo = new RaycastHit { point = ray.origin + ray.direction * d, normal = normal, distance = d, transform = c.transform };
					}
			}
			return found;
		}

		static bool Hit(Ray ray, Collider c, out float d, out Vector3 normal)
		{
			d = 0;
			normal = Vector3.up;
			Vector3 centre = c.transform.position, o = ray.origin - centre;
			if (c is SphereCollider sphere)
			{
				// Sphere hits use the radius as set, without the transform's scale, whereas Unity
				// scales a sphere collider's radius by the largest absolute component of its lossy
				// scale.
				float b = Vector3.Dot(o, ray.direction), disc = b * b - (Vector3.Dot(o, o) - sphere.radius * sphere.radius);
				if (disc < 0) return false;
				d = -b - Mathf.Sqrt(disc);
				normal = (o + ray.direction * d).normalized;
				return d >= 0;
			}
			if (!(c is BoxCollider box)) return false;
			Vector3 e = box.Extent;
			float[] origin = { o.x, o.y, o.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z }, ext = { e.x, e.y, e.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				if (dir[i] == 0)
				{
					if (Math.Abs(origin[i]) > ext[i]) return false;
					continue;
				}
				float t1 = (-ext[i] - origin[i]) / dir[i], t2 = (ext[i] - origin[i]) / dir[i];
				if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0) return false;
			d = near;
			float[] n = new float[3];
			n[axis] = -Math.Sign(dir[axis]);
			normal = new Vector3(n[0], n[1], n[2]);
			return true;
		}

		// One step: the wheels' motor torque over radius, less brake torque against the motion, drives the body along its
		// forward axis; the steered wheels turn it; each wheel's rpm follows the speed; a trigger box that the body's
		// position enters gets OnTriggerEnter sent to the body's behaviours.
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || !go.activeInHierarchy) continue;
				Transform t = go.transform;
				List<WheelCollider> wheels = new List<WheelCollider>();
				Collect(t, wheels);
				float v = Vector3.Dot(body.velocity, t.forward), drive = 0, brake = 0, steer = 0, front = float.MinValue, back = float.MaxValue;
				foreach (WheelCollider w in wheels)
				{
					drive += w.motorTorque / w.radius;
					brake += w.brakeTorque / w.radius;
					if (Math.Abs(w.steerAngle) > Math.Abs(steer)) steer = w.steerAngle;
					float z = Vector3.Dot(w.transform.position - t.position, t.forward);
					front = Math.Max(front, z);
					back = Math.Min(back, z);
				}
				v += drive / body.mass * dt;
				float stop = brake / body.mass * dt;
				v = Math.Abs(v) <= stop ? 0 : v - Math.Sign(v) * stop;
				if (front > back)
					t.rotation = Quaternion.Euler(0, v * Mathf.Tan(steer * Mathf.Deg2Rad) / (front - back) * dt * Mathf.Rad2Deg, 0) * t.rotation;
				if (wheels.Count > 0) body.velocity = t.forward * v;
				// A body with no wheels keeps its velocity unchanged at each step, so it never
				// falls; a Unity rigidbody with default settings gains velocity from gravity.
				t.position += body.velocity * dt;
				foreach (WheelCollider w in wheels) w.rpm = v / (2 * Mathf.PI * w.radius) * 60;

				foreach (GameObject other in GameObject.scene.ToArray())
					foreach (BoxCollider box in other.components.OfType<BoxCollider>().ToArray())
					{
						if (!box.isTrigger || !other.activeInHierarchy) continue;
						Vector3 d = t.position - box.transform.position, e = box.Extent;
						// Only entry is reported, and only to the body's object: OnTriggerExit and
						// OnTriggerStay are never sent, and the trigger's own object gets nothing,
						// whereas Unity messages both objects.
						if (Math.Abs(d.x) > e.x || Math.Abs(d.y) > e.y || Math.Abs(d.z) > e.z)
							inside.Remove((body, box));
						else if (inside.Add((body, box)))
							body.SendMessage("OnTriggerEnter", box, SendMessageOptions.DontRequireReceiver);
					}
			}
		}

		static void Collect(Transform t, List<WheelCollider> wheels)
		{
			if (!t.gameObject.activeInHierarchy) return;
			wheels.AddRange(t.gameObject.components.OfType<WheelCollider>());
			foreach (Transform child in t.children) Collect(child, wheels);
		}
	}
}
