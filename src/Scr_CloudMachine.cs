/*
 * Spawns both prefabs at this object's position and rotation every 1.75 seconds.
 */
using UnityEngine;
using System.Collections;

public class Scr_CloudMachine : MonoBehaviour 
{
	public GameObject spawn1;
	public GameObject spawn2;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (Spawn());
	}

	IEnumerator Spawn ()
	{
		yield return new WaitForSeconds (1.75f);
		Instantiate (spawn1, transform.position, transform.rotation);
		Instantiate (spawn2, transform.position, transform.rotation);

		// Each run starts the next one, so spawning repeats indefinitely.
		StartCoroutine (Spawn());
	}
}
