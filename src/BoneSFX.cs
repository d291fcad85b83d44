/*
 * Each time the object is enabled, plays the combine clip once, timer seconds later, at the given
 * volume.
 */
using UnityEngine;

public class BoneSFX : MonoBehaviour {
	
	public AudioClip combine;
	
	public float timer = 1.5f;
	public float volume = 1.3f;
	
	void OnEnable()
	{
		Invoke("Combine",timer);
	}
	
	void Combine()
	{
		audio.PlayOneShot(combine,
		                  volume);
	}
}
