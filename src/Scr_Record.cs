/*
 * A collectible that reacts to a Player-tagged collider: it sends Increment through text, spawns
 * the fx and sound prefabs, then destroys itself.
 */
using UnityEngine;

public class Scr_Record : MonoBehaviour
{
    public GameObject sound;
    public GameObject fx;
    public GameObject text;
    bool collidebool;

    void OnTriggerEnter (Collider col)
    {
       
         if (col.gameObject.tag == "Player" && collidebool == false)
            {
                 // Destroy is deferred to the end of the frame, so this flag blocks a second
                 // trigger in that frame.
                 collidebool = true;
                 text.SendMessage("Increment");
                 Instantiate(fx, transform.position, transform.rotation);
                 Instantiate(sound, transform.position, transform.rotation);
                 Destroy(this.gameObject);
            }
       
       
    }

}
