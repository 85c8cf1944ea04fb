using UnityEngine;

/// <summary>
/// Plays its object's sound.
/// </summary>
public class MSound : MonoBehaviour {
	public void play()
	{
		GetComponent<AudioSource>().Play();
	}
}
