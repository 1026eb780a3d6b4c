/*
 * Drives a title sequence through a float counter that is copied into the Animator every frame;
 * space advances the counter, then stays locked until Increment runs, and reaching 4 locks space
 * for good.
 */
using UnityEngine;

public class Scr_IntroTitleCamera : MonoBehaviour 
{
	public Animator anim;
	private float Title;
	public GameObject titlecontrol;
	private bool ilock; 
	private bool finallock;
	public GameObject auselect;

	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void  Update () 
	{
		anim.SetFloat ("Title",Title);

		if (Input.GetKeyDown ("space") && !ilock && !finallock) 
		{
			ilock = true;
			Title = Title + 1;

			Instantiate (auselect, transform.position, transform.rotation);


		}

		// This message is sent every frame while the counter holds this value, not just once.
		if (Title == 1)
		{
			titlecontrol.SendMessage ("TTex2");
		}

		if(Title == 3)
		{
			titlecontrol.SendMessage ("TTex3");
		}
		if (Title == 4)
		{
			finallock = true;
		}

		if(Title == 5)
		{
			titlecontrol.SendMessage ("TTex4");

		
		}
	}

	void Increment()
	{
		Title = Title + 1;
		ilock = false;
	}
	void IncrementLast()
	{
		Title = 6.0f;
	}
}
