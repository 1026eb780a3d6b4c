/*
 * A chase camera that eases toward a point behind and above the player on each physics step and
 * faces the player, unless Bail has frozen it. Pressing Z toggles the animator's zoom flag at most
 * once per 0.75 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scr_LookatTargetWT : MonoBehaviour
{
   
    public GameObject player;
    bool bailed;
    public float camtranFWRD = 6;
    public float camtranUP = 6;
    Vector3 offset;
    Vector3 newrotation;
    public Animator anim;
    bool zoom;
    bool zoomwait;
    bool lookat = true;
    public GameObject zoomau;
    Quaternion newrotation2;
    public Vector3 newoffset;
    /// <summary>
    /// This is the fraction of the remaining gap closed per FixedUpdate; 0.125 moves one eighth of
    /// the way each step.
    /// </summary>
    public float smoothspeed = 0.125f;

    // Use this for initialization
    void Start()
    {
        offset = transform.position - player.transform.position;
        anim = GetComponent<Animator>();
    }

    void FixedUpdate()
    {
        newrotation = new Vector3(transform.rotation.x, transform.rotation.y, player.transform.rotation.z);
        anim.SetBool("zoom", zoom);

        if (bailed == false && lookat == true)
        {
                // With the defaults of 6 and 6, the target is six units back along the player's
                // forward and six up along the player's own up.
                Vector3 desired = player.transform.position - player.transform.forward * camtranFWRD + player.transform.up * camtranUP;
                Vector3 smoothed = Vector3.Lerp(transform.position, desired, smoothspeed);
                transform.position = smoothed;
                transform.LookAt(player.transform, player.transform.up);
        }

        // GetKey is true every step while the key is held, so zoomwait limits a held key to one
        // toggle until Wait clears it.
        if (Input.GetKey("z") && zoomwait == false)
        {
            zoomwait = true;
            zoom = !zoom;
            Instantiate(zoomau, transform.position, transform.rotation);
            StartCoroutine(Wait());
        }
    }

    public void Bail()
    {
        bailed = true;
    }

    public void Reanimate()
    {
        bailed = false;
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.75f);
        zoomwait = false;
    }
}
