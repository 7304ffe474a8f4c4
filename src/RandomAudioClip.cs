/*
 * Plays one randomly picked clip from the list as a one-shot at the given volume.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomAudioClip : MonoBehaviour {

	public AudioSource audioSource;
	public List<AudioClip> clips;

	public void Play (float volume) {
		audioSource.PlayOneShot(clips[Random.Range(0, clips.Count)], volume);
	}
}
