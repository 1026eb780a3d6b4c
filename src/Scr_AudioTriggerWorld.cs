/*
 * Plays this object's sound when any collider enters its trigger, unless a cooldown is active.
 * Each exit starts or restarts a cooldown of seconds before the sound may play again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scr_AudioTriggerWorld : MonoBehaviour
{

    public AudioSource audiosource;
    bool setaudio;
    public float seconds = 300;

    void OnTriggerEnter(Collider other)
    {
        // Any collider counts here, since no tag is checked.
        if (!audiosource.isPlaying && setaudio == false)
       {
            GetComponent<AudioSource>().Play();
       }
    }

    void OnTriggerExit(Collider other)
    {
        setaudio = true;
        // Only the latest exit's timer runs, so `setaudio` clears `seconds` after the last exit.
        StopAllCoroutines();
        StartCoroutine(Reset());
    }

    IEnumerator Reset()
    {
        yield return new WaitForSeconds(seconds);
        setaudio = false;
      
    }
}
