/*
 * Scales five audio sources by the global sound and music volume options and plays the effect
 * clips on demand. Awake records each source's scene volume before applying the current option,
 * and the Options change events rescale the sources later. The four effect sources follow the
 * sound volume and the ambient source follows the music volume.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
	public AudioSource kick;
	public AudioSource whistle;
	public AudioSource save;
	public AudioSource gateHit;
	public AudioSource ambient;

	/// <summary>
	/// These baselines are read once in Awake, so scaling always starts from them. A kick at 0.8
	/// with sound 0.5 becomes 0.4, and a later change to 1.0 gives 0.8 again instead of
	/// compounding.
	/// </summary>
	float initialVolumeKick;
	float initialVolumeWhistle;
	float initialVolumeSave;
	float initialVolumeGate;
	float initialVolumeAmbient;

	void Awake()
	{
		Options.SoundVolumeChangedEvent += SoundVolumeChanged;
		Options.MusicVolumeChangedEvent += MusicVolumeChanged;

		initialVolumeKick = kick.volume;
		initialVolumeWhistle = whistle.volume;
		initialVolumeSave = save.volume;
		initialVolumeGate = gateHit.volume;
		SoundVolumeChanged( Options.soundVolume );

		initialVolumeAmbient = ambient.volume;
		MusicVolumeChanged( Options.musicVolume );
	}

	void OnDestroy()
	{
		Options.SoundVolumeChangedEvent -= SoundVolumeChanged;
		Options.MusicVolumeChangedEvent -= MusicVolumeChanged;
	}

	void SoundVolumeChanged( float soundVolume )
	{
		kick.volume = initialVolumeKick * soundVolume;
		whistle.volume = initialVolumeWhistle * soundVolume;
		save.volume = initialVolumeSave * soundVolume;
		gateHit.volume = initialVolumeGate * soundVolume;
	}

	void MusicVolumeChanged( float musicVolume )
	{
		ambient.volume = initialVolumeAmbient * musicVolume;
	}

	public void MuteSpecificSounds( bool enable )
	{
		kick.mute = enable;
		whistle.mute = enable;
		save.mute = enable;
		gateHit.mute = enable;
		ambient.mute = enable;
	}

	public void PlayKick()
	{
		kick.Play();
	}

	public void PlayWhistle()
	{
		whistle.Play();
	}

	public void PlaySave()
	{
		save.Play();
	}

	public void PlayGateHit()
	{
		gateHit.Play();
	}
}
