using UnityEngine;

/// Plays the game's clips by id; sound off is saved.
public class IceAudio : MonoBehaviour {
	public AudioClip[] clips;
	private AudioSource source;
	void Awake() {
		source = gameObject.AddComponent<AudioSource>();
	}
	public bool SoundOff {
		get { return LocalDB.soundOff; }
		set {
			LocalDB.soundOff = value;
			if (value) source.Stop();
		}
	}
	public void Play(int id, bool loop, float volume, float pitch, AudioRolloffMode rolloffMode, float delay) {
		if (SoundOff) return;
		source.clip = clips[id];
		source.loop = loop;
		source.volume = volume;
		source.pitch = pitch;
		source.rolloffMode = rolloffMode;
		source.Play();
	}
}
