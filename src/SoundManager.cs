using UnityEngine;

public class SoundManager
{
	static AudioSource m_source;

	// Plays Resources/Sounds/<name> once at the volume and pitch given.
	public static void PlayFX(string name, bool oneShot, float volume, float pitch)
	{
		if (m_source == null)
			m_source = new GameObject("SoundManager").AddComponent<AudioSource>();
		m_source.pitch = pitch;
		m_source.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name), volume);
	}
}
