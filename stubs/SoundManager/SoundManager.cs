// Stand-in for Sound Manager Pro: volumes and pitch are kept, and every play is recorded on a returned AudioSource.
using System.Collections.Generic;
using UnityEngine;

public enum SoundDuckingSetting
{
	DoNotDuck
}

public delegate void SongCallBack();

public static class SoundManager
{
	static float volumeMusic = 1f;
	static float volumeSFX = 1f;
	static float pitchSFX = 1f;
	static AudioSource music = new AudioSource();
	// Sound effects played on a GameObject, so that StopSFXObject(GameObject) can stop them.
	static Dictionary<GameObject, List<AudioSource>> onObject = new Dictionary<GameObject, List<AudioSource>>();

	static SoundManager()
	{
		Engine.Resetting += Clear;
	}

	static void Clear()
	{
		volumeMusic = 1f;
		volumeSFX = 1f;
		pitchSFX = 1f;
		music = new AudioSource();
		onObject.Clear();
	}

	public static float GetVolumeMusic()
	{
		return volumeMusic;
	}

	public static float GetVolumeSFX()
	{
		return volumeSFX;
	}

	public static void SetVolumeMusic(float volume)
	{
		volumeMusic = volume;
		music.volume = volume;
	}

	public static void SetVolumeSFX(float volume)
	{
		volumeSFX = volume;
	}

	// Pitch of everything: the music and the sound effects played from now on.
	public static void SetPitch(float pitch)
	{
		pitchSFX = pitch;
		music.pitch = pitch;
	}

	public static void SetPitchMusic(float pitch)
	{
		music.pitch = pitch;
	}

	// Music: one clip at a time.
	public static void Play(AudioClip clip, bool loop = false)
	{
		music.clip = clip;
		music.loop = loop;
		music.volume = volumeMusic;
		music.Play();
	}

	// A clip of the group, named after it.
	public static AudioClip LoadFromGroup(string group)
	{
		// Each call makes a new clip named after the group; the plug-in picks one of the clips the
		// group holds.
		AudioClip clip = new AudioClip();
		clip.name = group + "1";
		return clip;
	}

	public static AudioSource PlaySFX(AudioClip clip, bool loop = false)
	{
		return Sfx(null, clip, loop, float.MaxValue, float.MaxValue);
	}

	public static AudioSource PlaySFX(GameObject obj, AudioClip clip, bool loop = false)
	{
		return Sfx(obj, clip, loop, float.MaxValue, float.MaxValue);
	}

	public static AudioSource PlaySFX(string clipName, bool loop = false, float delay = 0f, float volume = float.MaxValue, float pitch = float.MaxValue, Vector3 location = default(Vector3), SongCallBack runOnEnd = null, SoundDuckingSetting ducking = SoundDuckingSetting.DoNotDuck, float duckVolume = 0f, float duckPitch = 1f)
	{
		// delay, location, runOnEnd and the ducking settings are ignored here, so runOnEnd never
		// runs; the plug-in acts on all of them.
		return Sfx(null, Named(clipName), loop, volume, pitch);
	}

	public static AudioSource PlaySFX(GameObject obj, string clipName, bool loop, float delay, float volume, float pitch, SongCallBack runOnEnd, SoundDuckingSetting ducking, float duckVolume, float duckPitch)
	{
		return Sfx(obj, Named(clipName), loop, volume, pitch);
	}

	public static AudioSource PlaySFXLoop(GameObject obj, string clipName, bool tillDestroy, float volume, float pitch, float maxDuration, SongCallBack runOnEnd, SoundDuckingSetting ducking, float duckVolume, float duckPitch)
	{
		// tillDestroy and maxDuration are ignored here, so the loop plays until it is stopped; the
		// plug-in ends such a loop by those settings.
		return Sfx(obj, Named(clipName), true, volume, pitch);
	}

	public static void StopSFXObject(GameObject obj)
	{
		List<AudioSource> sources;
		if (onObject.TryGetValue(obj, out sources))
		{
			foreach (AudioSource s in sources)
			{
				s.Stop();
			}
			onObject.Remove(obj);
		}
	}

	public static void StopSFXObject(AudioSource source)
	{
		source.Stop();
	}

	static AudioClip Named(string clipName)
	{
		AudioClip clip = new AudioClip();
		clip.name = clipName;
		return clip;
	}

	// float.MaxValue volume or pitch means the manager's own setting.
	static AudioSource Sfx(GameObject obj, AudioClip clip, bool loop, float volume, float pitch)
	{
		AudioSource s = new AudioSource();
		s.clip = clip;
		s.loop = loop;
		s.volume = volume == float.MaxValue ? volumeSFX : volume;
		s.pitch = pitch == float.MaxValue ? pitchSFX : pitch;
		s.Play();
		if (obj != null)
		{
			List<AudioSource> sources;
			if (!onObject.TryGetValue(obj, out sources))
			{
				sources = new List<AudioSource>();
				onObject[obj] = sources;
			}
			sources.Add(s);
		}
		return s;
	}
}
