/*
 * Shows subtitles for an interview audio clip by mapping its playback time to a caption each
 * frame, and paces the clip against the record counter. At ten points the clip pauses, tells the
 * icons object to pause, spawns a cue and sends UnHalt to the records object; a later
 * ContinueInterview resumes it. Conclusion jumps playback to the final section. After 173 s the
 * captions clear, the icons stop, and EndInterview shows the transition object and loads the
 * credits scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scr_WorldTourDialogue : MonoBehaviour
{

    /// <summary>
    /// Every window below reads this clip's time, which holds still while the clip is paused, so
    /// the current caption stays on screen during a pause.
    /// </summary>
    public AudioSource interview;
    public Text text;
    /// <summary>
    /// Receives PauseIt, PlayIt and StopIt so its animation follows the clip's state.
    /// </summary>
    public GameObject othericons;
    /// <summary>
    /// Receives UnHalt at each pause point.
    /// </summary>
    public GameObject records;
    /// <summary>
    /// Stays inactive until EndInterview turns it on 2.25 s in.
    /// </summary>
    public GameObject endtran;
    /// <summary>
    /// Set when a pause fires and cleared 2.5 s after ContinueInterview, so each short pause window
    /// can pause the clip only once per resume.
    /// </summary>
    bool pauselock;
    /// <summary>
    /// Cue prefab spawned at each pause.
    /// </summary>
    public GameObject au;

    /// <summary>
    /// Playback starts 1.75 s later through StartInterview. No caption window matches below 0.2 s,
    /// so until then the text keeps whatever it already shows.
    /// </summary>
    void Awake()
    {
        text = GetComponent<Text>();
        StartCoroutine(StartInterview());

    }

    /// <summary>
    /// Captions and pauses are all window tests on the clip time rather than events, so a pause
    /// window only 0.3 s wide needs a frame to land inside it to fire.
    /// </summary>
    void Update()
    {

        // The ifs are independent, and neighbouring windows share their edge values. At exactly
        // 3.9 s both this window and the next match, and the later assignment, "people...", is the
        // one that stays.
        if (interview.time >= 0.2f && interview.time <= (3.9f))
        {
            text.text = "To make a city... a city for me... It's the-";
        }

        if (interview.time >= (3.9f) && interview.time <= (5.9f))
        {
            text.text = "people...";
        }
        if (interview.time >= (5.9f) && interview.time <= (8.6f))
        {
            text.text = "the transportation...and the smells.";
        }

        if (interview.time >= (8.6f) && interview.time <= (11.2f))
        {
            text.text = "...the honesty... ";
        }
        if (interview.time >= (11.2f) && interview.time <= (13f))
        {
            text.text = "...the decisions... ";
        }
        if (interview.time >= (13f) && interview.time <= (16f))
        {
            text.text = "....the speed... ";
        }

        // This caption runs to 20 s, so it stays on screen through the pause window that starts at
        // 19.6 s.
        if (interview.time >= (16f) && interview.time <= (20f))
        {
            text.text = "...the speed is what makes the city the city.";
        }
        // Pause windows last 0.3 to 0.5 s and sit just before a section ends. Example: playback
        // reaching 19.7 s pauses the clip, sets the lock and sends UnHalt, so the counter's next
        // milestone resumes it.
        if (interview.time >= (19.6f) && interview.time <= (19.9f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
           
        }
        if (interview.time >= (20f) && interview.time <= (21.5f))
        {
            text.text = "I feel as if I-";
        }

        if (interview.time >= (21.5f) && interview.time <= (24.2f))
        {
            text.text = "belong in the wild.";
        }
        if (interview.time >= (24.2f) && interview.time <= (24.5f))
        {
            text.text = "Near the-";
        }
        if (interview.time >= (24.5f) && interview.time <= (25.2f))
        {
            text.text = "trees and the-";
        }
        if (interview.time >= (25.2f) && interview.time <= (28.1f))
        {
            text.text = "animals-";
        }
        if (interview.time >= (28.1f) && interview.time <= (29.2f))
        {
            text.text = "that exist in the city-";
        }
        if (interview.time >= (29.2f) && interview.time <= (35f))
        {
            text.text = "which is in itself.";
        }

        // This is the second of ten pause points, each with the same three steps. Ten pauses match
        // the counter's ten milestones from 5 to 50.
        if (interview.time >= (34.2f) && interview.time <= (34.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (35f) && interview.time <= (36f))
        {
            text.text = "The thing about-";
        }
        if (interview.time >= (36f) && interview.time <= (36.5f))
        {
            text.text = "Brooklyn-";
        }
        if (interview.time >= (36.5f) && interview.time <= (37.8f))
        {
            text.text = "that never makes me want to stop-";
        }
        if (interview.time >= (37.8f) && interview.time <= (39.5f))
        {
            text.text = "creating...";
        }
        if (interview.time >= (39.5f) && interview.time <= (42f))
        {
            text.text = "are the people in Brooklyn.";
        }
        if (interview.time >= (42f) && interview.time <= (44.1f))
        {
            text.text = "As long as the people in the city create-";
        }
        if (interview.time >= (44.1f) && interview.time <= (46.6f))
        {
            text.text = "I have no choice-";
        }
        if (interview.time >= (46.6f) && interview.time <= (50f))
        {
            text.text = "but to do that.";
        }

        if (interview.time >= (49.2f) && interview.time <= (49.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (50f) && interview.time <= (51.3f))
        {
            text.text = "The street art-";
        }
        if (interview.time >= (51.3f) && interview.time <= (52.2f))
        {
            text.text = "in Los Angeles-";
        }
        if (interview.time >= (52.2f) && interview.time <= (55f))
        {
            text.text = "is very very much connected...";
        }
        if (interview.time >= (55f) && interview.time <= (55.9f))
        {
            text.text = "to my life";
        }
        if (interview.time >= (55.9f) && interview.time <= (58.1f))
        {
            text.text = "and my style...";
        }

        if (interview.time >= (57.2f) && interview.time <= (57.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (58.1f) && interview.time <= (61.5f))
        {
            text.text = "The wild-styles...";
        }
        if (interview.time >= (61.5f) && interview.time <= (64.3f))
        {
            text.text = "the skinny styles...";
        }
        if (interview.time >= (64.3f) && interview.time <= (66.4f))
        {
            text.text = "the fat markers. ";
        }
        if (interview.time >= (66.4f) && interview.time <= (68.3f))
        {
            text.text = "The locations. The danger. The rich...";
        }
        if (interview.time >= (68.3f) && interview.time <= (71.5f))
        {
            text.text = "The vandal squad.";
        }
        if (interview.time >= (71.5f) && interview.time <= (74.5f))
        {
            text.text = "Everything coming at you.";
        }
        if (interview.time >= (74.5f) && interview.time <= (80f))
        {
            text.text = "Art is a direct connection.";
        }

        if (interview.time >= (79.2f) && interview.time <= (79.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (80f) && interview.time <= (81.2f))
        {
            text.text = "To stop moving-";
        }
        if (interview.time >= (81.2f) && interview.time <= (81.7f))
        {
            text.text = "in Newark-";
        }
        if (interview.time >= (81.7f) && interview.time <= (83.3f))
        {
            text.text = "would be to admire the-";
        }
        if (interview.time >= (83.3f) && interview.time <= (87.2f))
        {
            text.text = "Beautiful city in which it is.";
        }
        if (interview.time >= (87.2f) && interview.time <= (89.1f))
        {
            text.text = "To keep moving is to go to different places-";
        }
        if (interview.time >= (89.1f) && interview.time <= (93.2f))
        {
            text.text = "and get deeper in the city.";
        }

        if (interview.time >= (92.2f) && interview.time <= (92.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (93.2f) && interview.time <= (94.1f))
        {
            text.text = "So sometimes I'd like to...";
        }
        if (interview.time >= (94.1f) && interview.time <= (96.3f))
        {
            text.text = "stop a little bit...";
        }
        if (interview.time >= (96.3f) && interview.time <= (99.6f))
        {
            text.text = "but I can never stop and stay still.";
        }
        if (interview.time >= (99.6f) && interview.time <= (101.9f))
        {
            text.text = "So I like to... slow down... and then...";
        }
        if (interview.time >= (101.9f) && interview.time <= (104.2f))
        {
            text.text = "right when I feel as if I wanna stop... ";
        }
        if (interview.time >= (104.2f) && interview.time <= (104.8f))
        {
            text.text = "slam my foot on the gas-";
        }
        if (interview.time >= (104.8f) && interview.time <= (110f))
        {
            text.text = "and we're out of here.";
        }

        if (interview.time >= (109.2f) && interview.time <= (109.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (110f) && interview.time <= (112.9f))
        {
            text.text = "The meanings that are gathered from Oakland-";
        }
        if (interview.time >= (112.9f) && interview.time <= (115.3f))
        {
            text.text = "being a ghost town is-";
        }
        if (interview.time >= (115.3f) && interview.time <= (117.4f))
        {
            text.text = "that even in the abyss...";
        }
        if (interview.time >= (117.4f) && interview.time <= (120.1f))
        {
            text.text = "and what people proclaim to be this...";
        }
        if (interview.time >= (120.1f) && interview.time <= (121.9f))
        {
            text.text = "In the city, there's so much-";
        }
        if (interview.time >= (121.9f) && interview.time <= (123.5f))
        {
            text.text = "life...";
        }
        // This pause at 122.2 s falls inside the "life..." caption window, so that caption keeps
        // showing while the clip is paused.
        if (interview.time >= (122.2f) && interview.time <= (122.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (123.5f) && interview.time <= (126.3f))
        {
            text.text = "So much to give...";
        }
        if (interview.time >= (126.3f) && interview.time <= (129.1f))
        {
            text.text = "So much still that you can learn-";
        }
        if (interview.time >= (129.1f) && interview.time <= (131.8f))
        {
            text.text = "from... they say you can't learn...";
        }
        if (interview.time >= (131.8f) && interview.time <= (132.6f))
        {
            text.text = "from what they say is the-";
        }
        if (interview.time >= (132.6f) && interview.time <= (134.2f))
        {
            text.text = "DEAD.";
        }
        if (interview.time >= (134.2f) && interview.time <= (136.7))
        {
            text.text = "but this ghost town still has a whole lot of life-";
        }
        if (interview.time >= (136.7f) && interview.time <= (141.2f))
        {
            text.text = "and a lot of love in it. But names can...";
        }
        if (interview.time >= (141.2f) && interview.time <= (146f))
        {
            text.text = "say what they must.";
        }

        if (interview.time >= (145.2f) && interview.time <= (145.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (146f) && interview.time <= (148.7f))
        {
            text.text = "It could be a contradiction";
        }
        if (interview.time >= (148.7f) && interview.time <= (150f))
        {
            text.text = "if you want it to be, but I";
        }
        if (interview.time >= (150f) && interview.time <= (151.7f))
        {
            text.text = "love who I am. I also-";
        }
        if (interview.time >= (151.7f) && interview.time <= (156f))
        {
            text.text = "look forward to where I am going.";
        }

        // This is the last pause point. Resuming from here and Conclusion both lead into the final
        // section at 156 s.
        if (interview.time >= (155.2f) && interview.time <= (155.7f) && pauselock == false)
        {
            PauseInterview();
            pauselock = true;
            records.SendMessage("UnHalt");
        }
        if (interview.time >= (156f) && interview.time <= (160.6f))
        {
            text.text = "To create a city in my own imagination...";
        }
        if (interview.time >= (160.6f) && interview.time <= (162.7f))
        {
            text.text = "It'd be a city where you can skate all";
        }
        if (interview.time >= (162.7f) && interview.time <= (167.2f))
        {
            text.text = "day... Hang out all night... ";
        }
        if (interview.time >= (167.2f) && interview.time <= (168))
        {
            text.text = "And just have-";
        }
        if (interview.time >= (168f) && interview.time <= (173f))
        {
            text.text = "so much fun, man. ";
        }
        // The ending window runs from 173 s to one second before the clip ends. It matches on
        // every frame in that span, so a new EndInterview coroutine starts each frame and the
        // first to finish loads the credits. StopIt on the icons also sends EndIt back here, which
        // starts more.
        if (interview.time >= (173f) && interview.time <= (interview.clip.length - 1))
        {
            text.text = string.Empty;
            othericons.SendMessage("PauseIt");
            othericons.SendMessage("StopIt");
           
            StartCoroutine(EndInterview());
        }
        // Within the clip's final second, playback is stopped.
        if (interview.time > (interview.clip.length - 1))
        {
            interview.Stop();
        }

    }

    /// <summary>
    /// Delays the start of the interview by 1.75 s after Awake.
    /// </summary>
    IEnumerator StartInterview()
    {
        yield return new WaitForSeconds(1.75f);
        interview.Play();
    }

    /// <summary>
    /// Freezes the clip and the icons' animation together, and spawns the pause cue at this object.
    /// </summary>
    void PauseInterview()
    {
        interview.Pause();
        othericons.SendMessage("PauseIt");
        Instantiate(au, transform.position, transform.rotation);
    }

    /// <summary>
    /// The record counter calls this through SendMessage at each milestone. pauselock stays set
    /// during the 2.5 s Wait so playback can leave the pause window first; for example, resuming at
    /// 19.7 s leaves the 19.6 to 19.9 window after 0.2 s.
    /// </summary>
    public void ContinueInterview()
    {
        interview.Play();
        othericons.SendMessage("PlayIt");
        StartCoroutine(Wait());
      
    }

    /// <summary>
    /// Sent by the counter at 50 records. Playback jumps to 156 s, the start of the final caption
    /// section, and skips whatever lies between.
    /// </summary>
    public void Conclusion()
    {
        interview.time = 156;
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2.5f);
        pauselock = false;
      
    }

    /// <summary>
    /// Entry point for the icons object's StopIt message; it starts the same ending sequence.
    /// </summary>
    public void EndIt()
    {
        StartCoroutine(EndInterview());
    }

    /// <summary>
    /// Runs 4 s in total: the transition object appears at 2.25 s, and the credits scene replaces
    /// this one at 4 s.
    /// </summary>
    IEnumerator EndInterview()
    {
        yield return new WaitForSeconds(2.25f);
        endtran.active = true;
        yield return new WaitForSeconds(1.75f);
        SceneManager.LoadScene("S3_Credits", LoadSceneMode.Single);
    }
}
