// A plain stand-in for the Unity engine (the engine can't be had here): the components that the game's
// scripts use. The speaker and the animation are devices here: they print what they play or set.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;
		public float panStereo;

		public void Play()
		{
			Console.WriteLine($"{gameObject.name} plays {clip?.name}{(loop ? " in a loop" : "")} at volume {volume:F2}");
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine($"{gameObject.name} plays {clip.name} once at volume {volume:F2}, pitch {pitch:F2}, pan {panStereo:F2}");
		}
	}

	public class Animator : Component
	{
		public void SetBool(string name, bool value)
		{
			Console.WriteLine($"{gameObject.name} animator sets {name} to {value}");
		}

		public void SetTrigger(string name)
		{
			Console.WriteLine($"{gameObject.name} animator triggers {name}");
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Rigidbody2D : Component
	{
	}

	/// <summary>
	/// A unit square under the transform's scale, at its position.
	/// </summary>
	public class Collider2D : Component
	{
		public Bounds bounds => new Bounds { center = transform.position, size = transform.localScale };
	}

	public class PolygonCollider2D : Collider2D
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

// Only named by the scripts' using lines.
namespace UnityEngine.Tilemaps
{
	public class Tilemap : Component
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
