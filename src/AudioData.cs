/*
 * Plays sound clips by index through this object's AudioSource; the first instance becomes the
 * shared AudioData.instance.
 */
using UnityEngine;

public class AudioData : MonoBehaviour {

	public static AudioData instance;

	public AudioClip[] clips;

	AudioSource _audio;

	void Awake()
	{
		if (!instance)
		{
			instance = this;
		}
		else
		{
			Destroy(this);
		}
		_audio = GetComponent<AudioSource>();
	}

	public void PlayAudioClip(int num)
	{
		_audio.PlayOneShot(clips[num]);
	}
}
