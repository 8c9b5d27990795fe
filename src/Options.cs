/*
 * Static audio and device settings backed by PlayerPrefs. Each setter stores its value and saves
 * at once. The volume setters and the loweredVolume switch then raise change events with the
 * effective volume, which is the stored volume times 0.01 while lowered. Init loads the stored
 * values; until it runs, the defaults shown apply.
 */
using UnityEngine;

public class Options
{
	public delegate void MusicVolumeChanged(float val);
	public static event MusicVolumeChanged MusicVolumeChangedEvent;
	
	public delegate void SoundVolumeChanged(float val);
	public static event SoundVolumeChanged SoundVolumeChangedEvent;
	
	private static float pMusicVolume = 1f;
	public static float musicVolume 
	{
		get
		{
			// For example, a stored 0.8 reads as 0.008 while lowered, and the stored value itself
			// is unchanged.
			return loweredVolume ? (pMusicVolume * loweredVolumeMultiplier) : pMusicVolume;
		}
		set
		{
			// Clamp01 keeps the stored value within 0..1, so setting 1.5 saves 1.
			pMusicVolume = Mathf.Clamp01( value );
			
			PlayerPrefs.SetFloat( "MusicVolume", pMusicVolume );
			PlayerPrefs.Save();
			
			if(MusicVolumeChangedEvent != null) MusicVolumeChangedEvent(loweredVolume ? (pMusicVolume * loweredVolumeMultiplier) : pMusicVolume);
		}
	}
	
	private static float pSoundVolume = 1f;
	public static float soundVolume
	{
		get
		{
			return loweredVolume ? (pSoundVolume * loweredVolumeMultiplier) : pSoundVolume;
		}
		set
		{
			pSoundVolume = Mathf.Clamp01( value );
			
			PlayerPrefs.SetFloat( "SoundVolume", pSoundVolume );
			PlayerPrefs.Save();
			
			if(SoundVolumeChangedEvent != null) SoundVolumeChangedEvent(loweredVolume ? (pSoundVolume * loweredVolumeMultiplier) : pSoundVolume);
		}
	}
	
	private const float loweredVolumeMultiplier = 0.01f;
	
	public static bool pLoweredVolume;
	public static bool loweredVolume
	{
		get
		{
			return pLoweredVolume;
		}
		set
		{
			// Not persisted. Listeners get both effective volumes on every set, even when the
			// value did not change.
			pLoweredVolume = value;
			if(MusicVolumeChangedEvent != null) MusicVolumeChangedEvent(loweredVolume ? (pMusicVolume * loweredVolumeMultiplier) : pMusicVolume);
			if(SoundVolumeChangedEvent != null) SoundVolumeChangedEvent(loweredVolume ? (pSoundVolume * loweredVolumeMultiplier) : pSoundVolume);
		}
	}
	
	static bool pVibrationsEnabled;
	public static bool vibrationsEnabled
	{
		get
		{
			return pVibrationsEnabled;
		}
		set
		{
			pVibrationsEnabled = value;
			
			PlayerPrefs.SetInt("VibrationsEnabled", pVibrationsEnabled.ToBit());
			PlayerPrefs.Save();
		}
	}
	
	private static bool pWantsAudioConnection = true;
	public static bool wantsAudioConnection
	{
		get {
			return pWantsAudioConnection;
		}
		set {
			pWantsAudioConnection = value;
			
			PlayerPrefs.SetInt("WantsAudio", pWantsAudioConnection.ToBit());
			PlayerPrefs.Save();
		}
	}

	
	public static void Init()
	{
		pSoundVolume = PlayerPrefs.GetFloat("SoundVolume", 1.0f);
		pMusicVolume = PlayerPrefs.GetFloat("MusicVolume", 1.0f);
		
		// When no key is saved, vibration defaults to off and audio connection to on.
		pVibrationsEnabled = PlayerPrefs.GetInt("VibrationsEnabled", 0) == 1;
		
		pWantsAudioConnection = PlayerPrefs.GetInt("WantsAudio", 1) == 1;
	}
}
