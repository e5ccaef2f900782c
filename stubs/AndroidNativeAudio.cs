// Stand-in for the Android Native Audio plugin (a device): load gives file ids, play gives stream ids, and each stream keeps its state;
// no sound: each play, stop, pause and resume is written to the game's log instead.
using System.Collections.Generic;
using UnityEngine;

public static class AndroidNativeAudio
{
	public class Stream
	{
		public int id;
		public string file;
		public float leftVolume, rightVolume, rate;
		public int loop;
		public bool paused, stopped;
	}

	// File id n is files[n - 1]; streams are the ones the pool still holds, oldest first.
	public static List<string> files = new List<string>();
	public static List<Stream> streams = new List<Stream>();
	static int maxStreams = 16;
	static int lastStream;

	public static void makePool(int maxStreams)
	{
		AndroidNativeAudio.maxStreams = maxStreams;
	}

	public static int load(string audioFile)
	{
		files.Add(audioFile);
		return files.Count;
	}

	// A right volume of -1 means "as the left one"; loop -1 repeats for ever. A full pool drops its oldest stream.
	public static int play(int fileID, float leftVolume, float rightVolume, int priority, int loop, float rate)
	{
		if (streams.Count >= maxStreams)
		{
			streams.RemoveAt(0);
		}
		Stream s = new Stream { id = ++lastStream, file = fileID >= 1 && fileID <= files.Count ? files[fileID - 1] : null, loop = loop, rate = rate };
		streams.Add(s);
		setVolume(s.id, leftVolume, rightVolume);
		Debug.Log("sound: play " + s.file + (loop < 0 ? " looping" : "") + " (stream " + s.id + ")");
		return s.id;
	}

	static Stream Find(int streamID)
	{
		return streams.Find(s => s.id == streamID);
	}

	public static void setVolume(int streamID, float leftVolume, float rightVolume)
	{
		Stream s = Find(streamID);
		if (s != null)
		{
			s.leftVolume = leftVolume;
			s.rightVolume = rightVolume < 0f ? leftVolume : rightVolume;
		}
	}

	public static void setRate(int streamID, float rate)
	{
		Stream s = Find(streamID);
		if (s != null)
		{
			s.rate = rate;
		}
	}

	// Stopping a stream that never started or is gone does nothing, as on the device.
	public static void stop(int streamID)
	{
		Stream s = Find(streamID);
		if (s != null && !s.stopped)
		{
			s.stopped = true;
			Debug.Log("sound: stop " + s.file + " (stream " + s.id + ")");
		}
	}

	public static void pauseAll()
	{
		Debug.Log("sound: pause all");
		foreach (Stream s in streams)
		{
			s.paused = true;
		}
	}

	public static void resumeAll()
	{
		Debug.Log("sound: resume all");
		foreach (Stream s in streams)
		{
			s.paused = false;
		}
	}
}

// Stand-in for the same plugin's music player: only the pause forwarding that the plugin's own component calls.
public static class ANAMusic
{
	public static void OnApplicationPause(bool isPaused)
	{
		Debug.Log("sound: music player " + (isPaused ? "paused" : "resumed"));
	}
}
