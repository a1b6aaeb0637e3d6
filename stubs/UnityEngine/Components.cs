// Stand-in for Unity's built-in components and assets (Rigidbody, Renderer, Animation, AudioSource,
// GUITexture, AudioClip, Texture): no physics and no drawing, only the state the scripts read. Not Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		/// <summary>The forces added so far, summed (no physics).</summary>
		public Vector3 force;

		public void AddForce(Vector3 force)
		{
			this.force = this.force + force;
		}
	}

	public class Renderer : Component
	{
		/// <summary>True unless the host hides it.</summary>
		public bool isVisible = true;
	}

	public class AnimationState
	{
		public float time, length;
		internal bool playing;

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return clips.TryGetValue(name, out state) ? state : clips[name] = new AnimationState();
			}
		}

		public string playing { get { return clips.Where(c => c.Value.playing).Select(c => c.Key).FirstOrDefault(); } }

		public void Play(string name)
		{
			foreach (AnimationState state in clips.Values)
				state.playing = false;
			this[name].playing = true;
		}

		/// <summary>Plays at once: there is no blending here.</summary>
		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		public bool IsPlaying(string name)
		{
			return clips.ContainsKey(name) && clips[name].playing;
		}

		/// <summary>A playing clip's time goes on; at its length it stops and rewinds.</summary>
		internal void Step(float deltaTime)
		{
			foreach (AnimationState state in clips.Values)
				if (state.playing && (state.time += deltaTime) >= state.length)
				{
					state.playing = false;
					state.time = 0;
				}
		}

		internal override Component Clone()
		{
			Animation copy = (Animation)base.Clone();
			copy.clips = clips.ToDictionary(c => c.Key, c => c.Value.Copy());
			return copy;
		}
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Host.Print("[sound] " + name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Play();
		}
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;

		public bool HitTest(Vector2 position)
		{
			return position.x >= pixelInset.x && position.x < pixelInset.x + pixelInset.width
				&& position.y >= pixelInset.y && position.y < pixelInset.y + pixelInset.height;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}
}
