/*
 * Offers public calls that remove this object and play its attached AudioSource.
 */
using UnityEngine;

public class Scr_EnterGraphicCanB : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}

	public void DestroyEnter()
	{
		Destroy (gameObject);
	}

	public void Sound()
	{
		GetComponent<AudioSource>().Play ();
	}


}
