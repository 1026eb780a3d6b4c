using System.Linq;
using UnityEngine;

/// <summary>
/// Flips the winding of every triangle so the mesh shows from the inside.
/// </summary>
public class Scr_RevNorms : MonoBehaviour
{
    // Use this for initialization
    void Start () {
        var filter = GetComponent<MeshFilter>();
        // Accessing mesh gives this renderer its own instance, so shared copies stay unchanged.
        var mesh = filter.mesh;

        mesh.triangles = mesh.triangles.Reverse().ToArray();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
