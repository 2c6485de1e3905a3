// Stand-in for the Unity engine: the components and the raycast the game's scripts use. Nothing
// is drawn; a camera maps the screen flat onto the world.
using System;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		public Material material = new Material();

		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		public override Bounds bounds
		{
			get
			{
				Vector3 size = sprite != null ? sprite.size : Vector3.zero, scale = transform.localScale;
				return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z));
			}
		}
	}

	/// <summary>
	/// A blank placeholder image of a size in world units.
	/// </summary>
	public class Sprite : Object
	{
		public Vector3 size = new Vector3(1, 1, 0);
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class BoxCollider : Component
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>
	/// An orthographic view of an 800 × 480 screen, 48 pixels to a world unit, centred on the camera.
	/// </summary>
	public class Camera : Behaviour
	{
		public const float width = 800, height = 480, unit = 48;

		public Ray ScreenPointToRay(Vector3 point)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (point.x - width / 2) / unit, p.y + (point.y - height / 2) / unit, p.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 p = transform.position;
			return new Vector3((point.x - p.x) * unit + width / 2, (point.y - p.y) * unit + height / 2, point.z - p.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public BoxCollider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Casts along +z: hits the nearest collider of an active object whose box holds the ray.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject go in Engine.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				Vector3 p = go.transform.position;
				if (box != null && go.activeInHierarchy && p.z >= ray.origin.z && p.z < nearest
					&& Math.Abs(p.x - ray.origin.x) <= box.size.x / 2 && Math.Abs(p.y - ray.origin.y) <= box.size.y / 2)
				{
					hit.collider = box;
					nearest = p.z;
				}
			}
			return hit.collider != null;
		}
	}
}
