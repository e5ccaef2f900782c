// Stand-in for Unity's AudioSource and AudioClip: the source keeps its clip, volume, pitch, loop and playing state; no sound:
// each play, stop and pause is written to the game's log instead.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop;
		// Host: the scene's setting; the engine plays the source each time its object turns active.
		public bool playOnAwake;
		public float time;
		bool playing;
		public bool isPlaying { get { return playing && isActiveAndEnabled; } }

		// As in Unity, a source on an inactive object does not play.
		public void Play()
		{
			playing = clip != null && isActiveAndEnabled;
			if (clip != null) Debug.Log("sound: " + name + (playing ? " plays " + clip.name + " at volume " + volume : " can not play " + clip.name + ", its object is inactive"));
		}
		public void Stop() { if (playing) Debug.Log("sound: " + name + " stops"); playing = false; }
		public void Pause() { if (playing) Debug.Log("sound: " + name + " pauses"); playing = false; }
	}
}
