/*
 * Drives this object's Animator through a Pause float set by PauseIt and PlayIt. StopIt disables
 * the animator, hides four other objects and sends EndIt to the dialogue object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scr_OtherIcons : MonoBehaviour
{
    public Animator anim;
    float Pause;
    public GameObject other1;
    public GameObject other2;
    public GameObject other3;
    public GameObject other4;
    public GameObject dialogue;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // The value is pushed every frame, so PauseIt and PlayIt only change the stored number.
        anim.SetFloat("Pause", Pause);
    }

    public void PauseIt()
    {
        Pause = 1;
    }

    public void PlayIt()
    {
        Pause = 0;
    }

    public void StopIt()
    {
        anim.enabled = false;
        other1.active = false;
        other2.active = false;
        other3.active = false;
        other4.active = false;

        dialogue.SendMessage("EndIt");

    }
}
