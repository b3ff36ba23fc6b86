using UnityEngine;

/// <summary>
/// Older helper: plays the AudioSource on a sound object when sound effects are on.
/// </summary>
public class SoundHandler {

	/// <summary>
	/// key names an older PlayerPrefs mute switch (1 = muted, as the older Pause overlay writes
	/// "Sound"); when given, it must be on as well as SoundManager's effects switch.
	/// </summary>
	public static void Play(GameObject soundObject, string key = null) {
		if (!SoundManager.isFxOn || (key != null && PlayerPrefs.GetInt(key) == 1)) {
			return;
		}

		AudioSource source = soundObject.GetComponent<AudioSource>();
		if (source != null) {
			source.Play();
		}
	}
}
