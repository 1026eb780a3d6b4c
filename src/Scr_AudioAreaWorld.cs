/*
 * Plays the attached AudioSource from its start when a collider enters this trigger, and pauses it
 * on exit.
 */
using UnityEngine;

public class Scr_AudioAreaWorld : MonoBehaviour
{
	public AudioSource audiosource;

	private void OnTriggerEnter(Collider other)
	{
		if (audiosource.isPlaying == false) {
			GetComponent<AudioSource>().Play (0);
		}
	}
	private void OnTriggerExit(Collider other)
	{
		if (audiosource.isPlaying == true) {
			GetComponent<AudioSource>().Pause ();
		}
	}
}
