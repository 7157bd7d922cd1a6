// Stand-in for the game engine (UnityEngine): sound clips and the sound device, which plays nothing here.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
		}
	}
}
