// Part of the Unity engine stand-in: PhysicsWorld, the plain physics step (move, joints, push-out, contact messages).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Engine.Step calls Step(Time.deltaTime) once per frame right after FixedUpdate; Engine.Reset calls Reset().
	/// Colliders are world axis-aligned boxes (a box collider's around its turned box). One step:
	/// 1. forces collected by AddForce, then gravity, change the velocity of every free body
	///    (non-kinematic, no joint), which moves by velocity × deltaTime (a fast one in parts, each
	///    followed by a push-out, so it cannot pass through a thin collider);
	/// 2. a body with a FixedJoint is put back at its offset from connectedBody (taken at the first step
	///    that saw the joint) and given that body's velocity, or held in place with zero velocity when
	///    connectedBody is null (or destroyed);
	/// 3. free bodies overlapping a solid collider of another object are pushed out along the axis of
	///    least penetration and lose their velocity along it when moving into the other (two free
	///    bodies share the push equally);
	/// 4. contact messages, triggers first then collisions, each as Exits, then Enters/Stays, in scene
	///    order. Solid pairs touch within Skin or when pushed apart during the step, trigger pairs when
	///    their boxes overlap or touch.
	/// A pair needs a Rigidbody on one side (for solid pairs a non-kinematic one), as in Unity's
	/// collision matrix. A pair whose collider is destroyed, disabled or on an inactive object just ends:
	/// no Exit is sent, as in Unity. Contacts of the same object, or of the same Rigidbody, are ignored.
	/// </summary>
	internal static class PhysicsWorld
	{
		/// <summary>Solid pairs this close still touch, so a resting or held body keeps its contact.</summary>
		const float Skin = 0.01f;

		const int PushPasses = 4;

		internal static readonly Vector3 Gravity = new Vector3(0f, -9.81f, 0f);

		sealed class Pending
		{
			public Vector3 Force, Impulse;
		}

		sealed class JointState
		{
			public bool HasBody;
			public Rigidbody Body;
			public Vector3 Offset;
		}

		sealed class BodyInfo
		{
			public Rigidbody Body;
			public bool Kinematic;
			public FixedJoint Joint;
			public readonly List<int> Colliders = new List<int>();

			public bool Free { get { return !Kinematic && Joint == null; } }
		}

		sealed class Pair
		{
			public Collider A, B;
			public int IndexA, IndexB;
			/// <summary>The colliders' instance IDs, lower first, so a pair is known again next step.</summary>
			public (int Low, int High, bool Trigger) Key;
		}

		static readonly Dictionary<Rigidbody, Pending> s_Pending =
			new Dictionary<Rigidbody, Pending>(System.Collections.Generic.ReferenceEqualityComparer.Instance);
		static readonly Dictionary<FixedJoint, JointState> s_Joints =
			new Dictionary<FixedJoint, JointState>(System.Collections.Generic.ReferenceEqualityComparer.Instance);
		static List<Pair> s_Contacts = new List<Pair>();

		// Working data of one step.
		static readonly List<Collider> s_Cols = new List<Collider>();
		static readonly List<int> s_ColBody = new List<int>();
		static readonly List<int> s_ColObject = new List<int>();
		static readonly List<bool> s_ColTrigger = new List<bool>();
		static readonly Dictionary<Rigidbody, int> s_BodyIndex =
			new Dictionary<Rigidbody, int>(System.Collections.Generic.ReferenceEqualityComparer.Instance);
		static readonly List<BodyInfo> s_Bodies = new List<BodyInfo>();
		static Bounds[] s_Boxes = new Bounds[64];
		/// <summary>Collider index pairs (lower first) that a push-out parted during this step.</summary>
		static readonly HashSet<(int, int)> s_Pushed = new HashSet<(int, int)>();

		internal static void Reset()
		{
			s_Pending.Clear();
			s_Joints.Clear();
			s_Contacts = new List<Pair>();
		}

		internal static void AddForce(Rigidbody body, Vector3 value, ForceMode mode)
		{
			Pending pending;
			if (!s_Pending.TryGetValue(body, out pending))
			{
				pending = new Pending();
				s_Pending.Add(body, pending);
			}
			if (mode == ForceMode.Impulse) pending.Impulse += value;
			else pending.Force += value;
		}

		internal static void Step(float deltaTime)
		{
			// Unity runs no physics while time stands still.
			if (deltaTime <= 0f) return;

			Purge();
			Gather();
			InitJoints();
			Integrate(deltaTime);
			ComputeBoxes();
			Move(deltaTime);
			Hold();
			PushOut();
			List<Pair> current = FindContacts();
			Dispatch(current);
		}

		static void ClearWork()
		{
			s_Cols.Clear();
			s_ColBody.Clear();
			s_ColObject.Clear();
			s_ColTrigger.Clear();
			s_BodyIndex.Clear();
			s_Bodies.Clear();
			s_Pushed.Clear();
		}

		/// <summary>Forgets destroyed bodies and joints (removing while enumerating is allowed for Dictionary).</summary>
		static void Purge()
		{
			foreach (Rigidbody body in s_Pending.Keys) if (body == null) s_Pending.Remove(body);
			foreach (FixedJoint joint in s_Joints.Keys) if (joint == null) s_Joints.Remove(joint);
		}

		static bool Takes(Collider collider)
		{
			return collider != null && collider.enabled && collider.gameObject != null
				&& collider.gameObject.activeInHierarchy;
		}

		static void Gather()
		{
			ClearWork();
			int objectIndex = 0;
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go == null || !go.activeInHierarchy) continue;
				objectIndex++;

				Rigidbody body = null;
				FixedJoint joint = null;
				// The list itself, not a copy: this runs for every object each step.
				foreach (Component c in go.components)
				{
					if (c.destroyed) continue;
					Collider collider = c as Collider;
					if (collider != null)
					{
						if (!collider.enabled) continue;
						s_Cols.Add(collider);
						s_ColObject.Add(objectIndex);
						s_ColTrigger.Add(collider.isTrigger);
					}
					else if (c is Rigidbody) { if (body == null) body = (Rigidbody)c; }
					else if (c is FixedJoint) { if (joint == null) joint = (FixedJoint)c; }
				}

				if (body != null)
				{
					BodyInfo info = new BodyInfo();
					info.Body = body;
					info.Kinematic = body.isKinematic;
					if (!info.Kinematic) info.Joint = joint;
					s_BodyIndex[body] = s_Bodies.Count;
					s_Bodies.Add(info);
				}
			}

			for (int i = 0; i < s_Cols.Count; i++)
			{
				Rigidbody body = s_Cols[i].AttachedBody();
				int index;
				if (body == null || !s_BodyIndex.TryGetValue(body, out index)) index = -1;
				s_ColBody.Add(index);
				if (index >= 0) s_Bodies[index].Colliders.Add(i);
			}
		}

		static void InitJoints()
		{
			foreach (BodyInfo info in s_Bodies)
			{
				if (info.Joint == null) continue;
				JointState state;
				if (!s_Joints.TryGetValue(info.Joint, out state))
				{
					state = new JointState();
					s_Joints.Add(info.Joint, state);
					InitJoint(state, info);
				}
				else if ((object)state.Body != (object)info.Joint.connectedBody || (state.HasBody && state.Body == null))
				{
					InitJoint(state, info);
				}
			}
		}

		static void InitJoint(JointState state, BodyInfo info)
		{
			Rigidbody connected = info.Joint.connectedBody;
			Vector3 position = info.Body.transform.position;
			state.Body = connected;
			if (connected != null)
			{
				state.HasBody = true;
				state.Offset = position - connected.transform.position;
			}
			else
			{
				state.HasBody = false;
				state.Offset = position;
			}
		}

		/// <summary>Every body has a mass of 1: a force adds force × deltaTime, an impulse itself.</summary>
		static void Integrate(float dt)
		{
			foreach (BodyInfo info in s_Bodies)
			{
				Rigidbody body = info.Body;
				Pending pending;
				s_Pending.Remove(body, out pending);
				if (!info.Free) continue;

				Vector3 v = body.velocity;
				if (pending != null) v = v + pending.Force * dt + pending.Impulse;
				if (body.useGravity) v = v + Gravity * dt;
				body.velocity = v;
			}
		}

		/// <summary>
		/// Free bodies move by velocity × deltaTime, in steps no longer than a quarter of their
		/// thinnest collider, each followed by a push-out, so a fast body does not pass through a
		/// thin floor.
		/// </summary>
		static void Move(float dt)
		{
			for (int bi = 0; bi < s_Bodies.Count; bi++)
			{
				BodyInfo info = s_Bodies[bi];
				if (!info.Free) continue;
				Vector3 d = info.Body.velocity * dt;
				float distance = d.magnitude;
				if (distance == 0f) continue;

				float thinnest = float.MaxValue;
				foreach (int i in info.Colliders)
				{
					if (s_ColTrigger[i]) continue;
					Vector3 e = s_Boxes[i].extents;
					thinnest = System.Math.Min(thinnest, System.Math.Min(e.x, System.Math.Min(e.y, e.z)));
				}
				int parts = 1;
				if (thinnest != float.MaxValue)
				{
					float longest = System.Math.Max(thinnest * 0.5f, 0.02f);
					parts = (int)System.Math.Min(System.Math.Ceiling(distance / longest), 50.0);
					if (parts < 1) parts = 1;
				}
				for (int part = 0; part < parts; part++)
				{
					// The velocity may have been stopped along an axis by the previous push-out.
					Vector3 step = part == 0 ? d * (1f / parts) : info.Body.velocity * (dt / parts);
					TranslateBy(info, step);
					if (parts > 1) ResolveBody(bi);
				}
			}
		}

		static void TranslateBy(BodyInfo info, Vector3 d)
		{
			if (d.x == 0f && d.y == 0f && d.z == 0f) return;
			Transform t = info.Body.transform;
			t.position = t.position + d;
			foreach (int i in info.Colliders) s_Boxes[i].center = s_Boxes[i].center + d;
		}

		/// <summary>Bodies held by a joint are put at their joint's place.</summary>
		static void Hold()
		{
			foreach (BodyInfo info in s_Bodies)
			{
				if (info.Joint == null) continue;
				JointState state = s_Joints[info.Joint];
				Vector3 position;
				Vector3 v = new Vector3(0f, 0f, 0f);
				if (state.HasBody && state.Body != null)
				{
					position = state.Body.transform.position + state.Offset;
					if (!state.Body.isKinematic) v = state.Body.velocity;
				}
				else
				{
					position = state.Offset;
				}
				info.Body.velocity = v;
				TranslateBy(info, position - info.Body.transform.position);
			}
		}

		static void ComputeBoxes()
		{
			if (s_Boxes.Length < s_Cols.Count) s_Boxes = new Bounds[s_Cols.Count * 2];
			for (int i = 0; i < s_Cols.Count; i++) s_Boxes[i] = s_Cols[i].bounds;
		}

		static float C(Bounds b, int axis) { return Axis(b.center, axis); }

		static float E(Bounds b, int axis) { return Axis(b.extents, axis); }

		/// <summary>Per axis: distance between the boxes (negative: depth of overlap).</summary>
		static float Gap(Bounds a, Bounds b, int axis)
		{
			return System.Math.Abs(C(a, axis) - C(b, axis)) - (E(a, axis) + E(b, axis));
		}

		static void PushOut()
		{
			for (int pass = 0; pass < PushPasses; pass++)
			{
				bool pushed = false;
				for (int bi = 0; bi < s_Bodies.Count; bi++)
				{
					if (s_Bodies[bi].Free && ResolveBody(bi)) pushed = true;
				}
				if (!pushed) break;
			}
		}

		/// <summary>Pushes one free body out of every solid collider it overlaps; true when it moved.</summary>
		static bool ResolveBody(int bi)
		{
			BodyInfo info = s_Bodies[bi];
			bool pushed = false;
			for (int k = 0; k < info.Colliders.Count; k++)
			{
				int ci = info.Colliders[k];
				if (s_ColTrigger[ci]) continue;
				for (int cj = 0; cj < s_Cols.Count; cj++)
				{
					if (cj == ci || !Overlap(s_Boxes[ci], s_Boxes[cj], 0f)) continue;
					if (s_ColTrigger[cj] || s_ColBody[cj] == bi || s_ColObject[cj] == s_ColObject[ci]) continue;
					if (Resolve(info, ci, cj))
					{
						pushed = true;
						s_Pushed.Add((System.Math.Min(ci, cj), System.Math.Max(ci, cj)));
					}
				}
			}
			return pushed;
		}

		static bool Resolve(BodyInfo info, int ci, int cj)
		{
			Bounds a = s_Boxes[ci], b = s_Boxes[cj];
			int axis = -1;
			float depth = float.MaxValue;
			for (int ax = 0; ax < 3; ax++)
			{
				float d = -Gap(a, b, ax);
				if (d <= 0f) return false;
				if (d < depth)
				{
					depth = d;
					axis = ax;
				}
			}

			float sign = C(a, axis) >= C(b, axis) ? 1f : -1f;
			int bj = s_ColBody[cj];
			BodyInfo other = bj >= 0 && s_Bodies[bj].Free ? s_Bodies[bj] : null;
			float share = other != null ? 0.5f : 1f;

			Translate(info, axis, sign * depth * share);
			if (other != null) Translate(other, axis, -sign * depth * (1f - share));

			float va = Axis(info.Body.velocity, axis);
			if (other != null)
			{
				float vb = Axis(other.Body.velocity, axis);
				if ((va - vb) * sign < 0f)
				{
					float common = (va + vb) * 0.5f;
					info.Body.velocity = WithComponent(info.Body.velocity, axis, common);
					other.Body.velocity = WithComponent(other.Body.velocity, axis, common);
				}
			}
			else if (va * sign < 0f)
			{
				info.Body.velocity = WithComponent(info.Body.velocity, axis, 0f);
			}
			return true;
		}

		static void Translate(BodyInfo info, int axis, float distance)
		{
			TranslateBy(info, WithComponent(new Vector3(0f, 0f, 0f), axis, distance));
		}

		/// <summary>Boxes closer than tolerance on every axis (negative tolerance: overlapping by more).</summary>
		static bool Overlap(Bounds a, Bounds b, float tolerance)
		{
			return Gap(a, b, 0) <= tolerance && Gap(a, b, 1) <= tolerance && Gap(a, b, 2) <= tolerance;
		}

		static List<Pair> FindContacts()
		{
			List<Pair> pairs = new List<Pair>();
			int n = s_Cols.Count;

			// A solid collider of a kinematic body can only pair with these: triggers and the
			// colliders of non-kinematic bodies.
			List<int> active = new List<int>();
			for (int k = 0; k < n; k++)
			{
				if (s_ColTrigger[k] || (s_ColBody[k] >= 0 && !s_Bodies[s_ColBody[k]].Kinematic)) active.Add(k);
			}

			for (int i = 0; i < n; i++)
			{
				int bi = s_ColBody[i];
				if (bi < 0) continue;
				bool all = s_ColTrigger[i] || !s_Bodies[bi].Kinematic;
				int count = all ? n : active.Count;
				for (int k = 0; k < count; k++)
				{
					int j = all ? k : active[k];
					if (j == i) continue;
					bool trigger = s_ColTrigger[i] || s_ColTrigger[j];
					// A pair pushed apart earlier in this step touched in it, as a stopping hit does in Unity.
					if (!Overlap(s_Boxes[i], s_Boxes[j], trigger ? 0f : Skin)
						&& !s_Pushed.Contains((System.Math.Min(i, j), System.Math.Max(i, j)))) continue;
					int bj = s_ColBody[j];
					// A pair of two bodies is taken from the first collider in scene order.
					if (bj >= 0 && j < i) continue;
					if (bj == bi || s_ColObject[i] == s_ColObject[j]) continue;
					if (!trigger && s_Bodies[bi].Kinematic && (bj < 0 || s_Bodies[bj].Kinematic)) continue;

					Pair pair = new Pair();
					pair.IndexA = System.Math.Min(i, j);
					pair.IndexB = System.Math.Max(i, j);
					pair.A = s_Cols[pair.IndexA];
					pair.B = s_Cols[pair.IndexB];
					int ida = pair.A.GetInstanceID(), idb = pair.B.GetInstanceID();
					pair.Key = (System.Math.Min(ida, idb), System.Math.Max(ida, idb), trigger);
					pairs.Add(pair);
				}
			}
			pairs.Sort(delegate(Pair x, Pair y)
			{
				int c = x.IndexA.CompareTo(y.IndexA);
				return c != 0 ? c : x.IndexB.CompareTo(y.IndexB);
			});
			return pairs;
		}

		static void Dispatch(List<Pair> current)
		{
			List<Pair> previous = s_Contacts;
			s_Contacts = current;

			HashSet<(int, int, bool)> now = new HashSet<(int, int, bool)>();
			foreach (Pair pair in current) now.Add(pair.Key);
			HashSet<(int, int, bool)> before = new HashSet<(int, int, bool)>();
			foreach (Pair pair in previous) before.Add(pair.Key);

			for (int phase = 0; phase < 2; phase++)
			{
				bool trigger = phase == 0;
				foreach (Pair pair in previous)
				{
					if (pair.Key.Trigger != trigger || now.Contains(pair.Key)) continue;
					if (!Takes(pair.A) || !Takes(pair.B)) continue;
					SendPair(pair, "Exit");
				}
				foreach (Pair pair in current)
				{
					if (pair.Key.Trigger != trigger) continue;
					SendPair(pair, before.Contains(pair.Key) ? "Stay" : "Enter");
				}
			}
		}

		/// <summary>A pair of last step (Exit) has no boxes of this step, so its Collisions carry no contact.</summary>
		static void SendPair(Pair pair, string phase)
		{
			if (pair.Key.Trigger)
			{
				SendTo(pair.A, "OnTrigger" + phase, pair.B);
				SendTo(pair.B, "OnTrigger" + phase, pair.A);
				return;
			}
			Rigidbody bodyA = pair.A.AttachedBody(), bodyB = pair.B.AttachedBody();
			bool exit = phase == "Exit";
			ContactPoint[] toA = exit ? new ContactPoint[0] : new ContactPoint[] { Contact(s_Boxes[pair.IndexA], s_Boxes[pair.IndexB]) };
			ContactPoint[] toB = exit ? new ContactPoint[0] : new ContactPoint[] { Contact(s_Boxes[pair.IndexB], s_Boxes[pair.IndexA]) };
			SendTo(pair.A, "OnCollision" + phase, new Collision(pair.B, bodyB, toA));
			SendTo(pair.B, "OnCollision" + phase, new Collision(pair.A, bodyA, toB));
		}

		/// <summary>
		/// The contact axis is the one the boxes overlap least on. The normal points from the other box
		/// toward the receiver; the point lies on the other's face, in the middle of the shared area.
		/// </summary>
		static ContactPoint Contact(Bounds receiver, Bounds other)
		{
			int axis = 0;
			float best = Gap(receiver, other, 0);
			for (int ax = 1; ax < 3; ax++)
			{
				float g = Gap(receiver, other, ax);
				if (g > best)
				{
					best = g;
					axis = ax;
				}
			}
			float sign = C(receiver, axis) >= C(other, axis) ? 1f : -1f;
			Vector3 point = new Vector3(0f, 0f, 0f);
			for (int ax = 0; ax < 3; ax++)
			{
				if (ax == axis)
				{
					point = WithComponent(point, ax, C(other, ax) + sign * E(other, ax));
				}
				else
				{
					float low = System.Math.Max(C(receiver, ax) - E(receiver, ax), C(other, ax) - E(other, ax));
					float high = System.Math.Min(C(receiver, ax) + E(receiver, ax), C(other, ax) + E(other, ax));
					point = WithComponent(point, ax, (low + high) * 0.5f);
				}
			}
			Vector3 normal = WithComponent(new Vector3(0f, 0f, 0f), axis, sign);
			return new ContactPoint(point, normal);
		}

		/// <summary>To the collider's object and, when its Rigidbody sits on an ancestor, to that object too.</summary>
		static void SendTo(Collider receiver, string method, object arg)
		{
			if (receiver == null) return;
			GameObject own = receiver.gameObject;
			Rigidbody body = receiver.AttachedBody();
			Send(own, method, arg);
			if (body != null && (object)body.gameObject != (object)own) Send(body.gameObject, method, arg);
		}

		static void Send(GameObject target, string method, object arg)
		{
			if (target == null || !target.activeInHierarchy) return;
			target.SendEngineMessage(method, arg);
		}

		internal static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Collider best = null;
			float bestDistance = float.PositiveInfinity;
			Vector3 o = ray.origin, d = ray.direction;
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go == null || !go.activeInHierarchy) continue;
				foreach (Collider collider in go.GetComponents<Collider>())
				{
					if (collider == null || !collider.enabled) continue;
					Bounds box = collider.bounds;
					float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
					bool miss = false;
					for (int ax = 0; ax < 3 && !miss; ax++)
					{
						float origin = Axis(o, ax), dir = Axis(d, ax);
						float min = C(box, ax) - E(box, ax), max = C(box, ax) + E(box, ax);
						if (System.Math.Abs(dir) < 1e-12f)
						{
							if (origin < min || origin > max) miss = true;
							continue;
						}
						float t1 = (min - origin) / dir, t2 = (max - origin) / dir;
						if (t1 > t2)
						{
							float swap = t1;
							t1 = t2;
							t2 = swap;
						}
						if (t1 > enter) enter = t1;
						if (t2 < leave) leave = t2;
						if (enter > leave) miss = true;
					}
					// Unity does not report a collider that the ray starts inside.
					if (miss || enter < 0f) continue;
					if (enter < bestDistance)
					{
						bestDistance = enter;
						best = collider;
					}
				}
			}
			if (best == null) return false;
			hitInfo = new RaycastHit(best);
			return true;
		}

		static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static Vector3 WithComponent(Vector3 v, int axis, float value)
		{
			if (axis == 0) v.x = value;
			else if (axis == 1) v.y = value;
			else v.z = value;
			return v;
		}
	}
}
