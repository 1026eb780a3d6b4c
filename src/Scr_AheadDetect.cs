/*
 * Destroys its own object on contact with a Player-tagged trigger, or on request.
 */
using UnityEngine;


public class Scr_AheadDetect : MonoBehaviour
{
void OnTriggerEnter(Collider trig) 
	{
		if (trig.gameObject.tag == "Player") 
		{
			Destroy(gameObject);
		}
	}

	public void AheadDestroy()
	{
		Destroy(gameObject);
	}
}
