/*
 * The public methods spawn two copies of the benendvo prefab at this transform, and load the title
 * scene in place of the current one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Scr_Credits : MonoBehaviour
{
    public GameObject benendvo;

    public void EndVO()
    {
        Instantiate(benendvo, transform.position, transform.rotation);
        Instantiate(benendvo, transform.position, transform.rotation);
       
    }

    public void TheEnd()
    {
        SceneManager.LoadScene("S0_Titles", LoadSceneMode.Single);
    }
}
