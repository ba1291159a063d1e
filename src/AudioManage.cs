using UnityEngine;

/// <summary>
/// All the game's sounds, on the scene object "AudioPlayer". One-shot effects go through one source
/// and are muted by SoundOff; flame, power flame, water, control and bird call loop on their own
/// sources; feather and back play once on theirs, their volume following SoundOff; the start song
/// plays on the music source, muted by MusicOff. A missing clip or a short table plays nothing.
/// </summary>
public class AudioManage : MonoBehaviour {

	public bool SoundOff;
	public bool MusicOff;

	// Sources; the ones left empty are added in Awake.
	public AudioSource MusicAS;
	public AudioSource EffectsAS;
	public AudioSource FlameAS;
	public AudioSource SunPowerFlameAS;
	public AudioSource WaterAS;
	public AudioSource FeatherAS;
	public AudioSource BackAS;
	public AudioSource ControlAS;
	public AudioSource BirdCallAS;

	// Clips played by callers through PlayGameSound.
	public AudioClip Roar;
	public AudioClip BearRoar;
	public AudioClip[] LevelChange;				// 0 column, 1-2 level in, 3 tutorial
	public AudioClip[] LevelChangeOut;			// 10, picked at random
	public AudioClip[] ColoredBlockSounds;		// 10, picked at random
	public AudioClip[] FlyingFace;
	public AudioClip[] RuffGround;

	// One-shot effects.
	public AudioClip[] RandomSounds;
	public AudioClip[] BlockSounds;				// 9, one per block state sound (0-8)
	public AudioClip[] BlackBlockSounds;
	public AudioClip[] HarpSounds;				// 6
	public AudioClip PlusOneSound;
	public AudioClip ChurchSound;
	public AudioClip ButtonSound;
	public AudioClip DeadBounceSound;
	public AudioClip DieSound;
	public AudioClip PressControlSound;
	public AudioClip LastSound;
	public AudioClip ShowControlSound;
	public AudioClip TutoShowSlideSound;
	public AudioClip ControlStartSound;
	public AudioClip ControlStopSound;

	// Clips of the sources that hold a sound.
	public AudioClip FlameSound;
	public AudioClip PowerFlameSound;
	public AudioClip WaterSound;
	public AudioClip FeatherSound;
	public AudioClip BackSound;
	public AudioClip ControlSound;
	public AudioClip BirdCallSound;

	private AudioSource[] allSources;

	void Awake () {
		MusicAS = GetSource(MusicAS);
		EffectsAS = GetSource(EffectsAS);
		FlameAS = GetSource(FlameAS);
		SunPowerFlameAS = GetSource(SunPowerFlameAS);
		WaterAS = GetSource(WaterAS);
		FeatherAS = GetSource(FeatherAS);
		BackAS = GetSource(BackAS);
		ControlAS = GetSource(ControlAS);
		BirdCallAS = GetSource(BirdCallAS);
		allSources = new AudioSource[] { MusicAS, EffectsAS, FlameAS, SunPowerFlameAS, WaterAS, FeatherAS, BackAS, ControlAS, BirdCallAS };

		SetVolumeFeather();
		SetVolumeBack();
	}

	AudioSource GetSource(AudioSource source) {
		if (source == null) {
			source = gameObject.AddComponent<AudioSource>();
		}
		return source;
	}

	static AudioClip Pick(AudioClip[] clips, int index) {
		if (clips == null || index < 0 || index >= clips.Length) {
			return null;
		}
		return clips[index];
	}

	void PlayEffect(AudioClip clip) {
		if (SoundOff || clip == null) {
			return;
		}
		EffectsAS.PlayOneShot(clip);
	}

	void PlayLoop(AudioSource source, AudioClip clip) {
		if (SoundOff || clip == null) {
			return;
		}
		source.clip = clip;
		source.loop = true;
		source.Play();
	}

	// Feather and back play once, as long as their power lasts; SetVolume* mutes them.
	void PlayOnce(AudioSource source, AudioClip clip) {
		if (clip == null) {
			return;
		}
		source.clip = clip;
		source.loop = false;
		source.Play();
	}

	/* Effects */

	public void PlayRandomSound() {
		if (RandomSounds == null || RandomSounds.Length == 0) {
			return;
		}
		PlayEffect(RandomSounds[Random.Range(0, RandomSounds.Length)]);
	}

	public void PlayPlusOneSound() {
		PlayEffect(PlusOneSound);
	}

	public void PlayGameSound(AudioClip clip, bool oneShot) {
		if (oneShot) {
			PlayEffect(clip);
		} else if (!SoundOff && clip != null) {
			EffectsAS.clip = clip;
			EffectsAS.Play();
		}
	}

	public void PlayBlock(int index) {
		PlayEffect(Pick(BlockSounds, index));
	}

	public void PlayBlackBlock(int index) {
		PlayEffect(Pick(BlackBlockSounds, index));
	}

	public void PlayHarp(int index) {
		PlayEffect(Pick(HarpSounds, index));
	}

	public void PlayChurchSound() {
		PlayEffect(ChurchSound);
	}

	public void PlayButtonSound() {
		PlayEffect(ButtonSound);
	}

	public void PlayDeadBounce() {
		PlayEffect(DeadBounceSound);
	}

	public void PlayDie() {
		PlayEffect(DieSound);
	}

	public void PlayPressControl() {
		PlayEffect(PressControlSound);
	}

	public void PlayLastSound() {
		PlayEffect(LastSound);
	}

	public void PlayShowControl() {
		PlayEffect(ShowControlSound);
	}

	public void PlayTutoShowSlide() {
		PlayEffect(TutoShowSlideSound);
	}

	/* Music */

	/// <summary>
	/// Plays a clip on the music source (GameController's start song, Dome's antennas), unless MusicOff.
	/// </summary>
	public void PlaySound(AudioClip clip) {
		if (MusicOff || clip == null) {
			return;
		}
		MusicAS.clip = clip;
		MusicAS.loop = false;
		MusicAS.Play();
	}

	public void MusicToggle() {
		MusicOff = !MusicOff;
		if (MusicOff) {
			MusicAS.Stop();
		} else if (MusicAS.clip != null) {
			MusicAS.Play();
		}
	}

	/* Held sounds */

	public void Playflame() {
		PlayLoop(FlameAS, FlameSound);
	}

	public void Stopflame() {
		FlameAS.Stop();
	}

	public void PlayPowerFlame() {
		PlayLoop(SunPowerFlameAS, PowerFlameSound);
	}

	public void StopPowerFlame() {
		SunPowerFlameAS.Stop();
	}

	public void PlayWater() {
		PlayLoop(WaterAS, WaterSound);
	}

	public void StopWater() {
		WaterAS.Stop();
	}

	public void PlayBirdCall() {
		PlayLoop(BirdCallAS, BirdCallSound);
	}

	public void StopBirdCall() {
		BirdCallAS.Stop();
	}

	public void PlayControlStart() {
		PlayEffect(ControlStartSound);
	}

	public void PlayControl() {
		PlayLoop(ControlAS, ControlSound);
	}

	public void PlayControlStop() {
		PlayEffect(ControlStopSound);
	}

	public void StopControl() {
		ControlAS.Stop();
	}

	public void PlayFeather() {
		PlayOnce(FeatherAS, FeatherSound);
	}

	public void StopFeather() {
		FeatherAS.Stop();
	}

	public void PlayActivateBack() {
		PlayOnce(BackAS, BackSound);
	}

	public void StopActivateBack() {
		BackAS.Stop();
	}

	public void SetVolumeFeather() {
		FeatherAS.volume = SoundOff ? 0f : 1f;
	}

	public void SetVolumeBack() {
		BackAS.volume = SoundOff ? 0f : 1f;
	}

	/* Pause */

	public void PauseSound(AudioSource source) {
		source.Pause();
	}

	static void Pause(AudioSource source, bool pause) {
		if (pause) {
			source.Pause();
		} else {
			source.UnPause();
		}
	}

	public void PauseBACK(bool pause) {
		Pause(BackAS, pause);
	}

	public void PauseControl(bool pause) {
		Pause(ControlAS, pause);
	}

	public void PauseFeather(bool pause) {
		Pause(FeatherAS, pause);
	}

	public void PauseAllSounds(bool pause) {
		foreach (AudioSource source in allSources) {
			Pause(source, pause);
		}
	}
}
