// Stand-in for the Unity engine's renderer, camera, screen and audio device: nothing is drawn or
// played. The host prints the active objects as the screen (Engine.Show), and PlayOneShot prints the
// clip's name.
using System;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Bounds bounds;

		// A blank placeholder picture of a name and a size in world units.
		public Sprite(string name, float width, float height)
		{
			this.name = name;
			bounds = new Bounds { size = new Vector3(width, height, 0) };
		}
	}

	public class Renderer : Component
	{
		public Bounds bounds { get { return new Bounds { size = Engine.Box(gameObject) }; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Material : Object { }

	// Orthographic, looking along +z.
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Scene())
					if (go.tag == "MainCamera" && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (pos.x / Screen.width - 0.5f) * width, c.y + (pos.y / Screen.height - 0.5f) * height, c.z), new Vector3(0, 0, 1));
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}
}
