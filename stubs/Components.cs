// Stand-in for Unity's engine (UnityEngine): its values, assets and built-in components, with only the members that
// the scripts in src/ and the example call. Art and sound are blank, named placeholders; nothing is drawn or played.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class Material : Object {
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Material() { }
		public Material(Material source) {
			if (source == null) return;
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Font : Object {
		public Material material;
	}

	public class Renderer : Component {
		Material own;
		public bool enabled = true;
		public Material sharedMaterial;

		// The object's own copy of its material, made on first use as in Unity.
		public Material material {
			get {
				if (own == null) own = sharedMaterial = new Material(sharedMaterial);
				return own;
			}
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public Font font;
		public Color color = Color.white;
	}

	public enum AudioRolloffMode { Linear }

	// No audio device here: a source keeps its settings and plays nothing.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		public void Play() { }
		public void Stop() { }
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	/// <summary>A box collider: its size is the rectangle around its object's position that a ray hits.</summary>
	public class Collider : Component {
		public Vector3 size;
	}

	public struct Ray {
		public Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject o in Engine.objects) if (o.activeInHierarchy && o.GetComponent<Camera>() != null) return o.GetComponent<Camera>();
				return null;
			}
		}

		// Screen and world share their units here, and every ray looks along +z from the camera's plane.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z)); }
	}

	public static class Physics {
		/// <summary>Hits the nearest active collider in front of the ray, within maxDistance, whose rectangle holds the ray's point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject o in Engine.objects) {
				Collider c = o.activeInHierarchy ? o.GetComponent<Collider>() : null;
				if (c == null) continue;
				Vector3 at = o.transform.position;
				float distance = at.z - ray.origin.z;
				if (distance < 0 || distance > nearest || (hitInfo.collider != null && distance == nearest)) continue;
				if (Math.Abs(ray.origin.x - at.x) > c.size.x / 2 || Math.Abs(ray.origin.y - at.y) > c.size.y / 2) continue;
				nearest = distance;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}
}
