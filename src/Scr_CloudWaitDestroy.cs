/*
 * Destroys its own object 8.15 seconds after it starts, which limits how long it exists.
 */
using UnityEngine;
using System.Collections;

public class Scr_CloudWaitDestroy : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		StartCoroutine (Explode());
	}

	IEnumerator Explode ()
	{
		yield return new WaitForSeconds (8.15f);
		Destroy (gameObject);
	}
}
