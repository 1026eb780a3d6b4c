using UnityEngine;

/// <summary>
/// Shows the title graphics one at a time; the title camera steps it on with TTex2, TTex3 and TTex4.
/// </summary>
public class Scr_TitleControl : MonoBehaviour
{
    public GameObject title1;
    public GameObject title2;
    public GameObject title3;
    public GameObject title4;

    public void TTex2()
    {
        title1.active = false;
        title2.active = true;
    }

    public void TTex3()
    {
        title2.active = false;
        title3.active = true;
    }

    public void TTex4()
    {
        title3.active = false;
        title4.active = true;
    }
}
