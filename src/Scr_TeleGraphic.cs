using UnityEngine;

/// <summary>
/// Drives the teleport flash animation through the par_graph parameter.
/// </summary>
public class Scr_TeleGraphic : MonoBehaviour
{
    public Animator anim;
    private float par_graph;

    public Material[] materials;

    // Use this for initialization
    void Start () {
        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        anim.SetFloat("par_graph", par_graph);
    }

    public void Flash() {
        par_graph = 1;
    }

    /// <summary>
    /// Clears the flash so the next Teleport can trigger it again.
    /// </summary>
    public void BacktoBegin() {
        par_graph = 0;

    }
    public void Sound() {

    }
}
