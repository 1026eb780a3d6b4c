/*
 * A public Destroy method that removes this whole GameObject when called or messaged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scr_SplashFX : MonoBehaviour
{
    public void Destroy()
    {
        Destroy(this.gameObject);
    }

}
