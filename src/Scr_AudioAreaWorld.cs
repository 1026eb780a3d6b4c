using UnityEngine;

/// <summary>
/// Plays area sound while anything is inside the trigger, pausing it on exit.
/// </summary>
public class Scr_AudioAreaWorld : MonoBehaviour
{
	public AudioSource audiosource;

	private void OnTriggerEnter(Collider other)
	{
		if (audiosource.isPlaying == false) {
			AudioSource audioSource = GetComponent<AudioSource>();
			// Play(0) restarts from the top rather than resuming where Pause left off.
			audioSource.Play (0);
		}
	}
	private void OnTriggerExit(Collider other)
	{
		if (audiosource.isPlaying == true) {
			AudioSource audioSource = GetComponent<AudioSource>();
			audioSource.Pause ();
		}
	}
}
