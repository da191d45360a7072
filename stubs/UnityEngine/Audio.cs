// Stand-in for the Unity engine's audio: AudioSource, AudioClip and AudioListener. Nothing is heard: each
// sound played is written as a line, and a source plays for its clip's length unless it loops.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, panLevel = 1;
		public bool loop, playOnAwake = true;
		bool playing;
		float playedAt, oneShotEnd = -1;

		static float Length(AudioClip c) { return c ? c.length : 0; }
		static string Name(AudioClip c) { return c ? c.name : "none"; }

		public bool isPlaying
		{
			get { return (playing && (loop || Time.time < playedAt + Length(clip))) || Time.time < oneShotEnd; }
		}

		public void Play()
		{
			playing = true;
			playedAt = Time.time;
			Engine.Output("sound: " + Name(clip) + " on " + name + (loop ? ", looping" : ""));
		}

		public void Stop()
		{
			if (isPlaying) Engine.Output("sound stopped: " + Name(clip) + " on " + name);
			playing = false;
			oneShotEnd = -1;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			oneShotEnd = System.Math.Max(oneShotEnd, Time.time + Length(clip));
			Engine.Output("sound: " + Name(clip) + " once on " + name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.Output("sound: " + Name(clip) + " at " + position);
		}
	}
}
