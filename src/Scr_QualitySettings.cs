/*
 * Steps Unity's quality level up with the = key and down with the - key. It keeps qualityString
 * set to the current level's name, refreshing it at start and after each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scr_QualitySettings : MonoBehaviour
{
    public string qualityString = string.Empty;

     // Use this for initialization
    void Start()
    {
        qualityString = QualityString;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Equals))
        {
            ClickQualityUp();
            qualityString = QualityString;
        }
        
        if (Input.GetKeyDown(KeyCode.Minus))
        {
            ClickQualityDown();
            qualityString = QualityString;
        }
    }
    
    private void ClickQualityUp()
    {
        QualitySettings.IncreaseLevel();
    }
    private void ClickQualityDown()
    {
        QualitySettings.DecreaseLevel();
    }

    string QualityString
    {
        get
        {
            // Looks up the active level's display name by indexing QualitySettings.names with the
            // current level number.
            return (QualitySettings.names[QualitySettings.GetQualityLevel()]);
        }
        
    }


}
