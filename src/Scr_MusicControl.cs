/*
 * Plays three music sources in rotation and bends the pitch of the current one on messages from
 * the rider. Decrease lowers the pitch toward 0.925 and enables the low-pass filter, Decrease2
 * keeps dropping it toward -0.925, and Increase sets it rising back to 1.01.
 */
using UnityEngine;

public class Scr_MusicControl : MonoBehaviour {
	public AudioSource audioSource;

    private bool pitchup;
    private bool pitchdown;
    private bool pitchbail;

    public AudioLowPassFilter lowpass;

	public float adjustPitch = 1f;

    public AudioSource[] music;
    public int arraysong;

    void Start()
	{
        music[0].Play(0);
        audioSource = GetComponent<AudioSource>();
		music[arraysong].pitch = adjustPitch;
        lowpass.enabled = false;
    }
	void Update()
	{
		music[arraysong].pitch = adjustPitch;
        // One second before a clip ends, pauses it and starts the next source from its beginning.
        // arraysong wraps after index 2, so only three entries play.
        if (music[arraysong].time > music[arraysong].clip.length - 1f)
        {
            music[arraysong].Pause();
            arraysong = arraysong + 1;
            if (arraysong > 2) {
                arraysong = 0;
            }
            music[arraysong].time = 0;
            music[arraysong].Play();
        }
        // Pitch falls 0.005 per frame, so going from 1.01 to 0.925 takes 17 frames. Rising at 0.03
        // per frame returns it in 3 frames.
        if (pitchdown == true || pitchbail == true) {
            adjustPitch = adjustPitch - 0.005f;
            if (adjustPitch <= 0.925 && pitchbail == false) {
                adjustPitch = 0.925f;
                pitchup = true;
            }
            if (adjustPitch <= -0.925 && pitchbail == true) {
                adjustPitch = -0.925f;
                pitchup = true;
            }
        }
        if (pitchup == true) {
            adjustPitch = adjustPitch + 0.03f;
            if (adjustPitch >= 1.01) {
                adjustPitch = 1.01f;
                pitchup = false;
            }
        }
    }
    public void Increase() {
        pitchdown = false;
        pitchup = true;
        lowpass.enabled = false;
    }

    public void Increase2() {
        pitchbail = false;
        lowpass.enabled = false;
    }

    public void Decrease() {
        pitchup = false;
        pitchdown = true;
        lowpass.enabled = true;
    }
    public void Decrease2() {
        pitchbail = true;
        lowpass.enabled = true;
    }
}
