/*
 * Counts collected records in a static field and shows the count in this Text every frame. It uses
 * the count to gate the interview: at every fifth record from 5 to 50, once the dialogue has
 * paused and sent UnHalt, it resumes the dialogue and spawns a cue. haltit starts true and only
 * UnHalt clears it, so a milestone reached before a pause does nothing. recordlock stops a
 * milestone from firing twice and clears once the count moves past it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scr_RecordCount : MonoBehaviour
{
    /// <summary>
    /// Static values survive scene loads, so Awake resets the count to zero each time this loads.
    /// </summary>
    public static int records;
    public Text text;
    public GameObject dialogue;
    bool recordlock;
    public GameObject au;
    bool haltit = true;

    // Use this for initialization
    void Awake()
    {
        text = GetComponent<Text>();
        records = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //finish
        if (records > 50)
        {
            // Clamps the count before it is shown, so extra pickups never exceed 50.
            records = 50;
        }
        // Concatenating with an empty string turns the int into display text.
        text.text = string.Empty + records;

        // Example: after the dialogue pauses and sends UnHalt, reaching five records fires once
        // and sets haltit and recordlock. At six the lock clears, but haltit stays set until the
        // next pause.
        if (records == 5 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        // Only a count of exactly 6 clears the lock here, while the later milestones clear it
        // anywhere in the next four counts.
        if (records == 6)
        {
            recordlock = false;
        }

        if (records == 10 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 11 && records <= 14)
        {
            recordlock = false;
        }

        if (records == 15 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 16 && records <= 19)
        {
            recordlock = false;
        }

        if (records == 20 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 21 && records <= 24)
        {
            recordlock = false;
        }

        if (records == 25 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 26 && records <= 29)
        {
            recordlock = false;
        }

        if (records == 30 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 31 && records <= 34)
        {
            recordlock = false;
        }

        if (records == 35 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 36 && records <= 39)
        {
            recordlock = false;
        }

        if (records == 40 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 41 && records <= 44)
        {
            recordlock = false;
        }

        if (records == 45 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
        }
        if (records >= 46 && records <= 49)
        {
            recordlock = false;
        }
        // The final milestone also turns the counter yellow and sends Conclusion, which moves the
        // interview to its closing section.
        if (records == 50 && haltit == false && recordlock == false)
        {
            haltit = true;
            recordlock = true;
            dialogue.SendMessage("ContinueInterview");
            Instantiate(au, transform.position, transform.rotation);
            text.color = Color.yellow;
            dialogue.SendMessage("Conclusion");
            
        }
        
    }

    /// <summary>
    /// Reached through SendMessage, as Scr_Record does on pickup.
    /// </summary>
    public void Increment()
    {
        records++;
    }

    /// <summary>
    /// The dialogue sends this at each pause, which arms the next milestone.
    /// </summary>
    public void UnHalt()
    {
        haltit = false;
    }
  
}
