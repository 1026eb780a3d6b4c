/*
 * On a Bail message, applies a random impulse torque of up to 54.5 per axis to this rigidbody;
 * Reanimate clears the flag.
 */
using UnityEngine;

public class Scr_RootonBail : MonoBehaviour
{
	public Rigidbody rigid;
	private bool bailed;
	private float planetgrav = 14.5f;

	void Start()
	{
		rigid = GetComponent<Rigidbody>();
	}
	void FixedUpdate()
	{
		if (bailed == true) {
		}
	}

	public void Bail() {
		bailed = true;
		rigid.AddTorque(new Vector3(Random.Range(-54.5f,54.5f),Random.Range(-54.5f,54.5f),Random.Range(-54.5f,54.5f)), ForceMode.Impulse);
	}
	public void Reanimate() {
		bailed = false;
	}
}
