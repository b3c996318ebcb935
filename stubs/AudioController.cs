// Stand-in for the audio toolkit's AudioController: it keeps what plays, the music and the
// volume for the host to read; no sound is made.
using System.Collections.Generic;
using UnityEngine;

public class AudioObject : MonoBehaviour { }

public static class AudioController
{
	public static readonly List<string> playing = new List<string>();
	public static string music;
	public static float volume = 100;

	// The object carrying the AudioSource that plays the item.
	public static AudioObject Play(string audioID)
	{
		playing.Add(audioID);
		GameObject go = new GameObject(audioID);
		go.AddComponent<AudioSource>();
		return go.AddComponent<AudioObject>();
	}

	public static bool IsPlaying(string audioID) { return playing.Contains(audioID); }

	public static void Stop(string audioID) { playing.RemoveAll(id => id == audioID); }

	public static void PlayMusic(string audioID) { music = audioID; }

	public static void StopMusic() { music = null; }

	public static void SetGlobalVolume(float value) { volume = value; }

	internal static void Reset()
	{
		playing.Clear();
		music = null;
		volume = 100;
	}
}
