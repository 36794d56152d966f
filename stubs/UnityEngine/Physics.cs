// Engine stand-in (not Unity): plain physics, flat-ground navigation and WWW/Ping over HTTP on this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	// ---- Colliders (no scale: sizes are in world units) ----
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// World axis-aligned bounds; the plain collider is a point at the transform.
		internal virtual void GetBounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }

		// Distance along the unit direction d where a ray from o enters the collider; a ray that starts inside misses, as in Unity.
		internal virtual bool RayHit(Vector3 o, Vector3 d, out float t)
		{
			GetBounds(out Vector3 min, out Vector3 max);
			return Slab(o, d, min, max, out t);
		}

		internal static float C(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

		internal static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			t = 0f;
			for (int i = 0; i < 3; i++)
			{
				float oi = C(o, i), di = C(d, i), lo = C(min, i), hi = C(max, i);
				if (MathF.Abs(di) < 1e-8f)
				{
					if (oi < lo || oi > hi) return false;
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) (t1, t2) = (t2, t1);
				near = MathF.Max(near, t1);
				far = MathF.Min(far, t2);
			}
			t = near;
			return near >= 0f && near <= far;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;

		internal Vector3 WorldCenter => transform.position + transform.rotation * center;

		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = WorldCenter, r = new Vector3(radius, radius, radius);
			min = c - r;
			max = c + r;
		}

		internal override bool RayHit(Vector3 o, Vector3 d, out float t)
		{
			Vector3 m = o - WorldCenter;
			float b = m.x * d.x + m.y * d.y + m.z * d.z, c = m.x * m.x + m.y * m.y + m.z * m.z - radius * radius, disc = b * b - c;
			t = 0f;
			if (c <= 0f || disc < 0f) return false;
			t = -b - MathF.Sqrt(disc);
			return t >= 0f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public Vector3 center;

		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Quaternion q = transform.rotation;
			Vector3 c = transform.position + q * center;
			Vector3 ex = q * new Vector3(size.x * 0.5f, 0f, 0f), ey = q * new Vector3(0f, size.y * 0.5f, 0f), ez = q * new Vector3(0f, 0f, size.z * 0.5f);
			Vector3 h = new Vector3(MathF.Abs(ex.x) + MathF.Abs(ey.x) + MathF.Abs(ez.x), MathF.Abs(ex.y) + MathF.Abs(ey.y) + MathF.Abs(ez.y), MathF.Abs(ex.z) + MathF.Abs(ey.z) + MathF.Abs(ez.z));
			min = c - h;
			max = c + h;
		}

		// The ray is taken into the box's own frame, so the box turns with its transform.
		internal override bool RayHit(Vector3 o, Vector3 d, out float t)
		{
			Quaternion inv = Quaternion.Inverse(transform.rotation);
			Vector3 lo = inv * (o - transform.position) - center, ld = inv * d, h = size * 0.5f;
			return Slab(lo, ld, h * -1f, h, out t);
		}
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		// An upright capsule around the transform, taken as its box.
		internal override void GetBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 p = transform.position, h = new Vector3(radius, MathF.Max(height * 0.5f, radius), radius);
			min = p - h;
			max = p + h;
		}

		/// <summary>
		/// Only shifts the transform by motion, with no collision, slope or step handling and no
		/// result. Unity's Move stops at colliders and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public struct RaycastHit
	{
		/// <summary>
		/// Only the collider is filled in. Unity's hit also carries point, normal and distance,
		/// which this stub does not have.
		/// </summary>
		public Collider collider { get; internal set; }
		public Transform transform => collider != null ? collider.transform : null;
	}

	public static class Physics
	{
		// Nearest collider (triggers included, as Unity's default) on an active object along the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			Vector3 o = ray.origin, d = ray.direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Live())
			{
				if (c.RayHit(o, d, out float t) && t <= best)
				{
					best = t;
					found = true;
					hit = new RaycastHit { collider = c };
				}
			}
			return found;
		}

		static List<Collider> Live()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Host.Objects)
				if (go != null && go.activeInHierarchy)
					foreach (Component comp in go.components)
						if (comp is Collider c && c != null && c.enabled) list.Add(c);
			return list;
		}

		sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals((Collider, Collider) x, (Collider, Collider) y) =>
				(ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2)) || (ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1));
			public int GetHashCode((Collider, Collider) p) => RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
		}

		static readonly HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>(new PairComparer());

		// After each physics step: OnTriggerEnter on first overlap, OnTriggerStay on later steps, OnTriggerExit when
		// they part or one is disabled/inactive (pairs with a destroyed collider are dropped), sent to both objects.
		internal static void Step()
		{
			List<Collider> live = Live();
			var now = new HashSet<(Collider, Collider)>(pairs.Comparer);
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					// A trigger pair needs no Rigidbody here. Unity sends trigger messages only
					// when at least one side has a Rigidbody or is a CharacterController.
					if ((a.isTrigger || b.isTrigger) && !ReferenceEquals(a.gameObject, b.gameObject) && Overlap(a, b)) now.Add((a, b));
				}
			var sends = new List<(string, Collider, Collider)>();
			foreach (var p in pairs)
				if (!now.Contains(p) && p.Item1 != null && p.Item2 != null) sends.Add(("OnTriggerExit", p.Item1, p.Item2));
			foreach (var p in now) sends.Add((pairs.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter", p.Item1, p.Item2));
			pairs.Clear();
			pairs.UnionWith(now);
			foreach (var (m, a, b) in sends)
			{
				Send(a, m, b);
				Send(b, m, a);
			}
		}

		static void Send(Collider to, string message, Collider other)
		{
			if (to != null && other != null && to.gameObject != null) to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
		}

		static bool Overlap(Collider a, Collider b)
		{
			a.GetBounds(out Vector3 amin, out Vector3 amax);
			b.GetBounds(out Vector3 bmin, out Vector3 bmax);
			if (a is SphereCollider sa && b is SphereCollider sb)
			{
				Vector3 d = sa.WorldCenter - sb.WorldCenter;
				float r = sa.radius + sb.radius;
				return d.x * d.x + d.y * d.y + d.z * d.z <= r * r;
			}
			if (a is SphereCollider s1) return SphereBox(s1, bmin, bmax);
			if (b is SphereCollider s2) return SphereBox(s2, amin, amax);
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}

		static bool SphereBox(SphereCollider s, Vector3 min, Vector3 max)
		{
			Vector3 c = s.WorldCenter;
			float dx = c.x - Math.Clamp(c.x, min.x, max.x), dy = c.y - Math.Clamp(c.y, min.y, max.y), dz = c.z - Math.Clamp(c.z, min.z, max.z);
			return dx * dx + dy * dy + dz * dz <= s.radius * s.radius;
		}
	}

	// ---- Rigidbody: only turning (angular velocity from torque, damped by angularDrag) ----
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		const float MaxAngularVelocity = 7f; // Unity's default cap, rad/s
		public bool freezeRotation;
		/// <summary>
		/// Has no effect in this stub: nothing moves the body's position. Unity's Rigidbody pulls
		/// the body down each physics step when this is set.
		/// </summary>
		public bool useGravity = true;
		public float angularDrag = 0.05f;
		Vector3 angularVelocity; // rad/s about world axes; mass and inertia taken as 1

		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			bool perStep = mode == ForceMode.Force || mode == ForceMode.Acceleration;
			angularVelocity = angularVelocity + torque * (perStep ? Time.fixedDeltaTime : 1f);
		}

		protected internal override void EngineFixedUpdate()
		{
			float dt = Time.fixedDeltaTime;
			if (freezeRotation) { angularVelocity = Vector3.zero; return; }
			angularVelocity = angularVelocity * MathF.Max(0f, 1f - angularDrag * dt);
			float w = angularVelocity.magnitude;
			if (w > MaxAngularVelocity) { angularVelocity = angularVelocity * (MaxAngularVelocity / w); w = MaxAngularVelocity; }
			if (w < 1e-6f) return;
			transform.rotation = Quaternion.AngleAxis(w * 57.3f * dt, angularVelocity * (1f / w)) * transform.rotation;
		}
	}

	// ---- Navigation on flat ground (the plane y = 0) ----
	public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }

	public class NavMeshPath
	{
		public NavMeshPathStatus status { get; internal set; }
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			// areaMask is ignored, and any point within maxDistance above or below y = 0 counts as
			// found. Unity searches the baked navmesh for the nearest point on it.
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0f, sourcePosition.z) };
			return MathF.Abs(sourcePosition.y) <= maxDistance;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		/// <summary>
		/// Has no effect here: the agent moves at full speed from its first frame, while Unity's
		/// agent speeds up at this rate.
		/// </summary>
		public float acceleration = 8f;
		public bool autoRepath = true;
		public bool isStopped;
		bool hasPath;
		Vector3 target;
		readonly NavMeshPath current = new NavMeshPath();

		public Vector3 destination { get => target; set => SetDestination(value); }
		public NavMeshPath path => current;

		public float remainingDistance
		{
			get
			{
				if (!hasPath) return 0f;
				Vector3 p = transform.position;
				float dx = target.x - p.x, dz = target.z - p.z;
				return MathF.Sqrt(dx * dx + dz * dz);
			}
		}

		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			hasPath = true;
			// The path counts as complete as soon as it is set, with no pending phase. Unity may
			// compute it over later frames.
			current.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
		{
			// Only checks that the target lies within 2 units of the ground plane. The agent's own
			// position and any obstacles play no part, unlike Unity, which searches the navmesh
			// for a route.
			bool ok = NavMesh.SamplePosition(targetPosition, out _, 2f, NavMesh.AllAreas);
			path.status = ok ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid;
			return ok;
		}

		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
		public void ResetPath() { hasPath = false; }

		// Straight toward the destination on the XZ plane at speed, keeping y, facing the way it goes.
		protected internal override void EngineUpdate()
		{
			if (!hasPath || isStopped) return;
			Vector3 p = transform.position;
			float dx = target.x - p.x, dz = target.z - p.z, d = MathF.Sqrt(dx * dx + dz * dz), step = speed * Time.deltaTime;
			if (d < 1e-4f || step <= 0f) return;
			transform.position = step >= d ? new Vector3(target.x, p.y, target.z) : new Vector3(p.x + dx / d * step, p.y, p.z + dz / d * step);
			// Faces the heading at once. Unity's agent turns toward it gradually at its angular
			// speed.
			transform.rotation = Quaternion.LookRotation(new Vector3(dx, 0f, dz));
		}
	}

	// ---- WWW and Ping: never leave this machine ----
	public class WWW : IEngineWait
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		volatile bool done;
		string err;
		byte[] data;

		public WWW(string url)
		{
			string address = Rewrite(url);
			Task.Run(async () =>
			{
				try
				{
					using HttpResponseMessage response = await client.GetAsync(address);
					data = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode) err = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e)
				{
					err = e.Message;
				}
				done = true;
			});
		}

		// Scheme, host and port go to UNITY_WWW_HOST (default http://127.0.0.1:9, where nothing listens); path and query stay.
		static string Rewrite(string url)
		{
			string host = Environment.GetEnvironmentVariable("UNITY_WWW_HOST");
			if (string.IsNullOrEmpty(host)) host = "http://127.0.0.1:9";
			int s = url.IndexOf("://", StringComparison.Ordinal);
			string rest = s >= 0 ? url.Substring(s + 3) : url;
			int p = rest.IndexOfAny(new[] { '/', '?', '#' });
			string tail = p >= 0 ? rest.Substring(p) : "/";
			int f = tail.IndexOf('#');
			if (f >= 0) tail = tail.Substring(0, f);
			if (!tail.StartsWith("/")) tail = "/" + tail;
			return host.TrimEnd('/') + tail;
		}

		public bool keepWaiting => !done;
		public string error => done ? err : null;
		public byte[] bytes => done && data != null ? data : new byte[0];

		public string text
		{
			get
			{
				string t = Encoding.UTF8.GetString(bytes);
				return t.Length > 0 && t[0] == '\uFEFF' ? t.Substring(1) : t;
			}
		}

		// Size from the PNG IHDR or the JPEG SOF header; other data gives Unity's 8x8 placeholder.
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
					return new Texture2D(BigEndian(b, 16, 4), BigEndian(b, 20, 4));
				if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
				{
					int i = 2;
					while (i + 8 < b.Length)
					{
						if (b[i] != 0xFF) { i++; continue; }
						byte m = b[i + 1];
						if (m == 0xFF) { i++; continue; }
						if (m == 0x01 || (m >= 0xD0 && m <= 0xD8)) { i += 2; continue; }
						if (m == 0xD9 || m == 0xDA) break;
						if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
							return new Texture2D(BigEndian(b, i + 7, 2), BigEndian(b, i + 5, 2));
						i += 2 + BigEndian(b, i + 2, 2);
					}
				}
				return new Texture2D(8, 8);
			}
		}

		static int BigEndian(byte[] b, int at, int n)
		{
			int v = 0;
			for (int i = 0; i < n; i++) v = (v << 8) | b[at + i];
			return v;
		}
	}

	// Pings UNITY_PING_HOST (default 127.0.0.1), never the given address; isDone only once a reply came.
	public class Ping
	{
		volatile bool done;

		public Ping(string address)
		{
			string host = Environment.GetEnvironmentVariable("UNITY_PING_HOST");
			if (string.IsNullOrEmpty(host)) host = "127.0.0.1";
			Task.Run(async () =>
			{
				try
				{
					using var sender = new System.Net.NetworkInformation.Ping();
					PingReply reply = await sender.SendPingAsync(host, 5000);
					if (reply.Status == IPStatus.Success)
						done = true;
				}
				catch (Exception)
				{
				}
			});
		}

		public bool isDone => done;
	}
}
