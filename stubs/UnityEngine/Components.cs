// Stand-in for the Unity engine (not Unity): renderers, text, sound, boxes and rays, with only what src/ and the start use; nothing is drawn or heard, `show` and the sound lines stand for that.
using System;

namespace UnityEngine {

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Material : Object {
		public Color color;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }

		public void Lerp(Material start, Material end, float t) {
			color = new Color(start.color.r + (end.color.r - start.color.r) * t,
			                  start.color.g + (end.color.g - start.color.g) * t,
			                  start.color.b + (end.color.b - start.color.b) * t);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material shared;
		bool ownCopy;

		// As in Unity, reading the material gives this renderer its own copy of it.
		public Material material {
			get {
				if (!ownCopy && shared != null) { shared = new Material(shared); ownCopy = true; }
				return shared;
			}
			set { shared = value; ownCopy = false; }
		}
		internal Material sharedMaterial { get { return shared; } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play() { isPlaying = true; Console.WriteLine("play " + clip.name + " " + Engine.Number(volume)); }
		public void Stop() {
			if (isPlaying) Console.WriteLine("stop " + clip.name);
			isPlaying = false;
		}
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { Console.WriteLine("play " + oneShot.name + " " + Engine.Number(volume * volumeScale)); }
	}

	// Every collider is an axis-aligned box of this size around its object's position.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (Collider box in Engine.Active<Collider>()) {
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float near = 0, far = nearest;
				if (Slab(origin.x, direction.x, box.min.x, box.max.x, ref near, ref far)
				    && Slab(origin.y, direction.y, box.min.y, box.max.y, ref near, ref far)
				    && Slab(origin.z, direction.z, box.min.z, box.max.z, ref near, ref far)) {
					nearest = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		// Narrows [near, far] to where the ray lies between min and max on one axis.
		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far) {
			if (direction == 0) return origin >= min && origin <= max;
			float a = (min - origin) / direction, b = (max - origin) / direction;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}
}
