/*
 * Plays one-shot sound clips through the AudioSource that GameController assigns to it.
 */
using UnityEngine;

public class SFXController : MonoBehaviour
{
	public static SFXController Instance;

	public AudioSource AudioSource;

	void Awake()
	{
		Instance = this;
	}

	public void PlaySFX(AudioClip clip)
	{
		AudioSource.PlayOneShot(clip);
	}
}
