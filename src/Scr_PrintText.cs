using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references for the text display; it performs no work per frame.
/// </summary>
public class Scr_PrintText : MonoBehaviour
{
    public TextMesh textO;

    public GameObject TJC;
    public GameObject deck;

    void Awake()
    {
        // The returned component is discarded.
        GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
