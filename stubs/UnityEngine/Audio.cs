// Stand-in for Unity's AudioClip and AudioSource (not the real engine): no output; a source keeps
// the clips it was told to play.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>
		/// A clip of silence, as Unity's AudioClip.Create makes one (a blank placeholder).
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Every clip played so far by PlayOneShot, in order.
		/// </summary>
		public List<AudioClip> playedClips = new List<AudioClip>();

		internal override void ResetRuntimeState()
		{
			playedClips = new List<AudioClip>();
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
