/*
 * Layers three looping ambience tracks on this object and switches them by zone. Entering a Water
 * trigger mutes the above-water and seagull tracks and raises the underwater one, and entering Sky
 * does the reverse. Each crossing also plays a random transition clip, and while in water random
 * bubble sounds play.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayAudio : MonoBehaviour
{
	private AudioSource audioSource;
	private AudioSource overWaterAudioSource;
	private AudioSource seagullAudioSource;
	private AudioSource underWaterAudioSource;
	public AudioClip overWaterAmbience;
	public AudioClip underWaterAmbience;
	public AudioClip seagullAmbience;

	public List<AudioClip> intoWaterSounds;
	public List<AudioClip> outOfWaterSounds;
	public List<AudioClip> bubbleSounds;
	public float bubbleSpawnProbability;
	public float seagullAmbienceVolume;
	private bool inWater;
	// Start is called before the first frame update
	void Start()
	{
		// The existing AudioSource carries only one-shots; the three ambience sources are added
		// below so that each volume can be set on its own.
		audioSource = GetComponent<AudioSource>();

		overWaterAudioSource = gameObject.AddComponent<AudioSource>();
		overWaterAudioSource.clip = overWaterAmbience;
		overWaterAudioSource.playOnAwake = true;
		overWaterAudioSource.loop = true;
		overWaterAudioSource.Play();

		seagullAudioSource = gameObject.AddComponent<AudioSource>();
		seagullAudioSource.clip = seagullAmbience;
		seagullAudioSource.playOnAwake = true;
		seagullAudioSource.volume = seagullAmbienceVolume;
		seagullAudioSource.loop = true;
		seagullAudioSource.Play();

		// Its volume is left at the default, so all three ambiences play together until the first
		// Water or Sky trigger.
		underWaterAudioSource = gameObject.AddComponent<AudioSource>();
		underWaterAudioSource.clip = underWaterAmbience;
		underWaterAudioSource.playOnAwake = true;
		underWaterAudioSource.loop = true;
		underWaterAudioSource.Play();
	}

	// Update is called once per frame
	void Update()
	{
		// This is a per-frame chance: a bubbleSpawnProbability of 0.02 means Random.value must
		// exceed 0.98, giving about one bubble every 50 frames.
		if (inWater && Random.value > 1f - bubbleSpawnProbability)
		{
			var index = Random.Range(0, bubbleSounds.Count);
			audioSource.pitch = Random.Range(0.8f, 1.2f);
			audioSource.volume = Random.Range(0.7f, 1f);
			audioSource.panStereo = Random.Range(-1f, 1f);
			audioSource.PlayOneShot(bubbleSounds[index]);
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Water"))
		{
			var index = Random.Range(0, intoWaterSounds.Count);
			audioSource.PlayOneShot(intoWaterSounds[index]);
			overWaterAudioSource.volume = 0;
			seagullAudioSource.volume = 0;
			underWaterAudioSource.volume = 1;
			inWater = true;
		}
		else if (other.gameObject.CompareTag("Sky"))
		{
			var index = Random.Range(0, outOfWaterSounds.Count);
			audioSource.PlayOneShot(outOfWaterSounds[index]);
			overWaterAudioSource.volume = 1;
			seagullAudioSource.volume = seagullAmbienceVolume;
			underWaterAudioSource.volume = 0;
			inWater = false;
		}
	}
}
