using UnityEngine;

/// <summary>
/// Sound effects from Resources/Sound/SE and voices from Resources/Sound/Voice/&lt;chara&gt;. With
/// sound off both are muted, so the lips still move while a voice plays.
/// </summary>
public static class L4_Sound
{
	static AudioSource seSource, voiceSource;

	public static bool isEnable {
		get { return PlayerPrefs.GetInt("Sound", 1) == 1; }
	}

	public static bool isLipAnimation {
		get { return voiceSource != null && voiceSource.isPlaying; }
	}

	static void Prepare() {
		if (seSource == null) {
			GameObject soundGO = new GameObject("L4_Sound");
			Object.DontDestroyOnLoad(soundGO);
			seSource = soundGO.AddComponent<AudioSource>();
			voiceSource = soundGO.AddComponent<AudioSource>();
		}
		seSource.mute = voiceSource.mute = !isEnable;
	}

	public static void PlaySE(string name, float volume = 1) {
		Prepare();
		seSource.PlayOneShot(Resources.Load<AudioClip>("Sound/SE/" + name), volume);
	}

	public static void PlayVoice(string chara, string file, float volume) {
		Prepare();
		voiceSource.clip = Resources.Load<AudioClip>("Sound/Voice/" + chara + "/" + file);
		voiceSource.volume = volume;
		voiceSource.Play();
	}

	public static void StopAllVoice() {
		if (voiceSource != null) {
			voiceSource.Stop();
		}
	}

	public static void SetSoundEnable() {
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.Save();
	}

	public static void SetSoundDisable() {
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.Save();
	}
}
