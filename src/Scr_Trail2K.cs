/*
 * Switches a trail between a thin, short-lived setting and a wide, longer-lived one on z; holding
 * z toggles it again every 0.75 seconds.
 */
using UnityEngine;
using System.Collections;

public class Scr_Trail2K : MonoBehaviour 
{
	public TrailRenderer trail;
	private bool trailwait;
	private bool sizeLG;

	public float smwidthvalue = 0.07f;
	public float lgwidthvalue = 0.35f;

	// Use this for initialization
	void Start () 
	{
		trail.startWidth = lgwidthvalue;
		trail.time = 0.75f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey ("z") && !trailwait)
		{
			trailwait = true;
			StartCoroutine (Wait());
			// The flag is flipped before Switch runs so that Switch reads the new state; true
			// selects the small width.
			sizeLG = !sizeLG;
			Switch();
		}
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds (0.75f);
		trailwait = false;
	}

	public void Switch()
	{
		if(sizeLG)
		{
			trail.startWidth = smwidthvalue;
			trail.time = 0.25f;
		}


		if(!sizeLG)
		{
			trail.startWidth = lgwidthvalue;
			trail.time = 0.55f;
		}
	}
}
