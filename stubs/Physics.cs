// Stand-in for the Unity engine's physics and components (Collider, BoxCollider, MeshCollider, Physics,
// Camera, Renderer, Animation, AudioSource, MeshFilter, Mesh, Texture): boxes are hit by rays; nothing
// is simulated, drawn, animated or heard.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool isTrigger;

		// Only boxes have a shape here.
		public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			return false;
		}
	}

	// An axis-aligned box at transform.position + center.
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public override bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			Vector3 middle = transform.position + center;
			float near = 0, far = distance;
			int face = 0;
			for (int axis = 0; axis < 3; axis++) {
				float from = ray.origin[axis] - middle[axis], step = ray.direction[axis], half = size[axis] / 2;
				if (step == 0) {
					if (Math.Abs(from) > half) return false;
					continue;
				}
				float enter = Math.Min((-half - from) / step, (half - from) / step);
				float leave = Math.Max((-half - from) / step, (half - from) / step);
				if (enter > near) {
					near = enter;
					face = axis;
				}
				far = Math.Min(far, leave);
				if (near > far) return false;
			}
			float[] normal = new float[3];
			normal[face] = -Math.Sign(ray.direction[face]);
			hitInfo.point = ray.origin + ray.direction * near;
			hitInfo.normal = new Vector3(normal[0], normal[1], normal[2]);
			hitInfo.distance = near;
			hitInfo.collider = this;
			return true;
		}
	}

	public class MeshCollider : Collider {
		public bool smoothSphereCollisions;
	}

	public static class Physics {
		// The nearest collider on a layer in layerMask; triggers are hit too.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in GameObject.scene.Where(g => g.active && ((1 << g.layer) & layerMask) != 0)
					.SelectMany(g => g.components).OfType<Collider>()) {
				RaycastHit hit;
				if (c.Raycast(ray, out hit, distance) && (!found || hit.distance < hitInfo.distance)) {
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}
	}

	public class Camera : Behaviour {
		private const float pixelsPerUnit = 96;
		public int cullingMask = -1;

		// Orthographic along +z: the screen centre lies on the camera's position.
		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 eye = transform.position;
			return new Ray(new Vector3(eye.x + (position.x - Screen.width / 2f) / pixelsPerUnit,
				eye.y + (position.y - Screen.height / 2f) / pixelsPerUnit, eye.z), new Vector3(0, 0, 1));
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	// Holds the state of its default clip.
	public class Animation : Behaviour, IEnumerable {
		private AnimationState[] states = { new AnimationState() };
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public IEnumerator GetEnumerator() {
			return states.GetEnumerator();
		}
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public class Mesh : Object {
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}
}
