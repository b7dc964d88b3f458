// Stand-in for Unity's built-in components as data holders: AudioSource, AudioListener, SpriteRenderer, TextMesh, Light, Animator, ParticleSystem (no output).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop, mute;
		public bool playOnAwake = true;
		public AudioClip lastPlayed;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { lastPlayed = clip; }
	}

	public class AudioListener : Behaviour { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	// Keeps the last trigger; plays nothing.
	public class Animator : Behaviour
	{
		public string lastTrigger;
		public void SetTrigger(string name) { lastTrigger = name; }
	}

	public class ParticleSystem : Component
	{
		public void Play(bool withChildren = true) { }
		public void Stop(bool withChildren = true) { }
		public MainModule main { get { return new MainModule(); } }

		public struct MainModule
		{
			/// <summary>
			/// The colour is dropped here, unlike Unity, where setting startColor through a
			/// MainModule copy changes the particle system itself.
			/// </summary>
			public MinMaxGradient startColor { set { } }
		}

		public struct MinMaxGradient
		{
			public MinMaxGradient(Color min, Color max) { }
			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(); }
		}
	}
}
