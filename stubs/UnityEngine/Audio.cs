// Stand-in for Unity's AudioClip and AudioSource (not the real engine): no output; a source keeps
// the clips it was told to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>
		/// Length in seconds.
		/// </summary>
		public float length { get; private set; }

		/// <summary>
		/// A clip of silence, as Unity's AudioClip.Create makes one (a blank placeholder).
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = (float)lengthSamples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool mute;

		/// <summary>
		/// Every clip played so far, by Play and PlayOneShot, in order.
		/// </summary>
		public List<AudioClip> playedClips = new List<AudioClip>();

		float m_playStart;
		bool m_playing;

		/// <summary>
		/// From Play until Stop, or until the clip's length has passed unless it loops.
		/// </summary>
		public bool isPlaying
		{
			get { return m_playing && clip != null && (loop || Time.time < m_playStart + clip.length); }
		}

		internal override void ResetRuntimeState()
		{
			playedClips = new List<AudioClip>();
			m_playing = false;
		}

		public void Play()
		{
			m_playing = true;
			m_playStart = Time.time;
			if (clip != null)
				playedClips.Add(clip);
		}

		public void Stop()
		{
			m_playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null)
				playedClips.Add(clip);
		}
	}
}
