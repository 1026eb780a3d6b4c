/*
 * Each physics step, casts a 10-unit ray along the direction from there to here and spawns the
 * test prefab wherever it hits a Safety-tagged collider.
 */
using UnityEngine;

public class Scr_RayFront : MonoBehaviour 
{
	RaycastHit hit;
	float distance  = 10.0f;
	Vector3 target;

	public GameObject here;
	public GameObject there;

	public GameObject test;


	void FixedUpdate ()
	{
		Vector3 fwd = here.transform.position - there.transform.position;


		if (Physics.Raycast(transform.position, fwd, out hit, distance))
		{
			if (hit.collider.gameObject.tag == "Safety")
			{
				Instantiate (test, hit.point, Quaternion.identity);

			}
		}


	}

}
