// Stand-in for Unity's built-in components (SpriteRenderer, Animator, AudioSource, ParticleSystem,
// BoxCollider, UnityEngine.UI.Image): state only. What a player would hear or see starting is
// printed as one line; nothing is drawn or played.
using System;

namespace UnityEngine
{
	public enum SpriteMaskInteraction { None, VisibleInsideMask }

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
		public SpriteMaskInteraction maskInteraction;
	}

	public class Animator : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound " + name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Console.WriteLine("particles " + name);
		}

		public void Stop()
		{
		}
	}

	/// <summary>The box that Physics.Raycast and the mouse test: position + center +- size/2.</summary>
	public class BoxCollider : Behaviour
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		float fill;
		public Color color = new Color(1, 1, 1, 1);

		public float fillAmount
		{
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}
}
