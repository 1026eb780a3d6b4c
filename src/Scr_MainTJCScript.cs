/*
 * Drives a skateboarding rider across small spherical worlds. FixedUpdate pulls the body toward
 * the current planet transform and turns keyboard input into forward speed, turning and airborne
 * tricks. It stores the results in float fields, and Update copies those to the animator every
 * frame. Collision and trigger callbacks move the rider between grounded, airborne, looping and
 * bailed states by tag, swap the active planet, launch or teleport the rider, and call a music
 * controller through SendMessage. LateUpdate tilts the spine bone by an offset built from OSX, OSY
 * and OSZ. A bail disables the animator and enables every child collider, and a coroutine respawns
 * the rider two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Scr_MainTJCScript : MonoBehaviour
{
	public Transform planet;
	public Transform planLA;
	public Transform planNYC;
	public Transform planNRK;
	public Transform planOAK;
	public GameObject deck;
	/// <summary>
	/// Strength of the pull toward the current planet. OnCollisionStay overwrites it with 12.5 or
	/// 50 on every contact step, and holding space while falling raises it to 35.
	/// </summary>
	private float planetgrav = 17.5f;
	/// <summary>
	/// True while the OAK world is active, which scales gravity to three quarters.
	/// </summary>
	private bool oakgrav;

	/// <summary>
	/// Turn speeds in degrees per second about the local Y axis. They are copied into the euler
	/// velocity vectors before this step's input changes them, so each turn uses the previous
	/// step's speed.
	/// </summary>
	private float rotL = -50f;
	private float rotR = 50f;

	/// <summary>
	/// Counts airborne physics steps down from 150, and landing resets it. Below 115 the rider is
	/// righted toward the planet, and at 0 the fall animation starts.
	/// </summary>
	private float uptoolong = 150f;
	/// <summary>
	/// True while an ollie is allowed. It is cleared at takeoff and set again by ToCoast on
	/// landing.
	/// </summary>
	private bool jumpbool = true;

	public Rigidbody rigid;
	public Animator anim;

	public Collider colz1;
	public Collider colz2;
	public Collider colz3;
	public Collider colz4;
	public Collider colz5;
	public Collider colz6;
	public Collider head;
	public Collider chest;
	public GameObject maincam;
	public GameObject bailgraphic;
	public GameObject teleflash;

	/// <summary>
	/// Start fills this with every object tagged Respawn, and Teleport and Reanimate pick from it.
	/// </summary>
	public GameObject[] spawnPoints;
	private GameObject officialPoint;
	/// <summary>
	/// Spawn slot for the next teleport or respawn. Each use reads it and then replaces it with a
	/// random value, so the first use is element 0.
	/// </summary>
	private int index;

	/// <summary>
	/// Forward speed in units per second. Pushing adds 0.085 per step below 7.5, and it decays by
	/// 0.05 per step.
	/// </summary>
	private float forwardmotion;
	private bool push2bool;
	private bool leaplock;
	private bool bail;
	private bool stopbool;
	private bool pivotL;
	private bool pivotR;
	private bool collide;
	private bool somethingoff;
	private bool torquefix;
	private bool canfall;

	Vector3 eulerAngleVelocityL;
	Vector3 eulerAngleVelocityR;
	Vector3 ollieadjust;
	/// <summary>
	/// Last floor contact normal; LateUpdate aligns the rider's up axis to it.
	/// </summary>
	Vector3 normaladjust;

	private float par_push;
	private float par_push2;
	private float par_coast;
	private float par_tiltL;
	private float par_tiltR;
	private float par_ollie;
	private float par_bump;
	private float par_fall;
	private float par_trick1;
	private float par_trick2;
	private float par_trick3;
	private float par_trick4;

	private bool tricklock;
	private bool trickconfirm;
	private int trick;

	/// <summary>
	/// Euler tilt added on top of the animated spine pose. It is rebuilt each physics step from
	/// OSX, OSY and OSZ.
	/// </summary>
	Vector3 Offset;

	public Transform bone;

	public GameObject aucontrol;

	public AudioSource audiosource;
	public GameObject auollie;
	public GameObject auland;
	public GameObject aucrash;
	public GameObject aulaunch;
	public GameObject auspecial;
	public GameObject auguitar;
	public GameObject auturn;
	public GameObject auwater;
	public GameObject splashfx;
	public GameObject auflow;

	private bool shoutbool;

	/// <summary>
	/// Spine lean angles in degrees. LateUpdate eases them, and each case clamps them to limits
	/// between -45 and 45.
	/// </summary>
	private float OSX;
	private float OSY;
	private float OSZ;

	public RaycastHit hit;

	bool looping;
	Quaternion targetRotation;

	private float debugvar;
	private bool offground;

	public GameObject aubail1;
	public GameObject aubail2;
	public GameObject aubail3;
	/// <summary>
	/// Cycles 1, 2, 3 to choose the next bail clip.
	/// </summary>
	private int bailau;

	public GameObject aulaunch1;
	public GameObject aulaunch2;
	/// <summary>
	/// Cycles 1 to 4. Only steps 1 and 3 spawn a clip, so every other launch is silent.
	/// </summary>
	private int launchau;

	public GameObject auland1;
	public GameObject auland2;
	public GameObject auland3;
	private int landau;
	/// <summary>
	/// Gate for the landing sound. LandAgain keeps it closed for 1.75 seconds after each landing.
	/// </summary>
	private bool landbool = true;

	/// <summary>
	/// Caches components and caps angular velocity at 2 rad/s. It then disables every child
	/// collider and re-enables only the eight assigned ones; Bail enables the rest. The rider
	/// starts on the LA world.
	/// </summary>
	void Start()
	{
		rigid = GetComponent<Rigidbody>();
		anim = GetComponent<Animator>();

		bone = anim.GetBoneTransform(HumanBodyBones.Spine);

		rigid.maxAngularVelocity = 2f;

		Collider[] colliders = GetComponentsInChildren<Collider>();

		foreach (Collider col in colliders)
		{
			col.enabled = false;
		}

		colz1.enabled = true;
		colz2.enabled = true;
		colz3.enabled = true;
		colz4.enabled = true;
		colz5.enabled = true;
		colz6.enabled = true;
		head.enabled = true;
		chest.enabled = true;

		spawnPoints = GameObject.FindGameObjectsWithTag("Respawn");

		planet = planLA;
	}

	void Update()
	{
		// Copies the state floats to the animator once per frame; FixedUpdate and the callbacks
		// only change the fields.
		anim.SetFloat ("par_push", par_push);
		anim.SetFloat ("par_push2", par_push2);
		anim.SetFloat ("par_coast", par_coast);
		anim.SetFloat ("par_tiltL", par_tiltL);
		anim.SetFloat ("par_tiltR", par_tiltR);
		anim.SetFloat ("par_ollie", par_ollie);
		anim.SetFloat ("par_bump", par_bump);
		anim.SetFloat ("par_fall", par_fall);
		anim.SetFloat ("par_trick1", par_trick1);
		anim.SetFloat ("par_trick2", par_trick2);
		anim.SetFloat ("par_trick3", par_trick3);
		anim.SetFloat ("par_trick4", par_trick4);
		if (Input.GetKey("escape")) {
			Application.Quit();
		}
	}

	/// <summary>
	/// Runs after animation, so the spine tilt overrides the animated pose. It is skipped while
	/// bailed, when the animator is off.
	/// </summary>
	void LateUpdate() {
		if (!bail) {
			// Turns the rider so its up axis matches the last floor normal stored by
			// OnCollisionStay.
			transform.rotation = Quaternion.FromToRotation (transform.up, normaladjust) * transform.rotation;
			bone.rotation = bone.rotation * Quaternion.Euler (Offset);
			// At full push speed, before an ollie, the lean grows one degree per frame toward (15,
			// -45, -35). From zero, OSY reaches its -45 limit after 45 frames.
			if (forwardmotion >= 7.5 && jumpbool == true && stopbool == false) {
				OSX = OSX + 1f;
				OSY = OSY - 1f;
				OSZ = OSZ - 1f;
				if (OSX >= 15f) {
					OSX = 15f;
				}
				if (OSY <= -45f) {
					OSY = -45f;
				}
				if (OSZ <= -35f) {
					OSZ = -35f;
				}
			}
			// Airborne lean steps by -2.5 and -3.5 degrees per frame, both floored at -45.
			if (canfall == true) {
				OSX = OSX - 2.5f;
				OSY = OSY - 3.5f;
				if (OSX <= -45f) {
					OSX = -45f;
				}
				if (OSY <= -45f) {
					OSY = -45f;
				}
			}
			// An Obstacle2 bump leans the rider back 5.5 degrees per frame, capped at 35 and 45.
			if (collide == true) {
				OSX = OSX + 5.5f;
				OSY = OSY + 5.5f;
				if (OSX >= 35f) {
					OSX = 35f;
				}
				if (OSY >= 45f) {
					OSY = 45f;
				}
			}
			// Turning leans the rider sideways 1.5 degrees per frame, up to 35 either way.
			if (pivotR == true) {
				OSX = OSX - 1.5f;
				if (OSX <= -35f) {
					OSX = -35f;	
				}
			}
			if (pivotL == true) {
				OSX = OSX + 1.5f;
				if (OSX >= 35f) {
					OSX = 35f;
				}
			}
			// Because && binds tighter than ||, this relaxes the lean whenever the rider is
			// airborne, even while pivoting. Each axis steps one degree toward zero and stops there.
			if (pivotL == false && pivotR == false && forwardmotion < 7.5 || jumpbool == false) {
				// A value of exactly 0 passes both checks of its axis and stays 0.
				if (OSX >= 0f) {
					OSX = Mathf.Max (OSX - 1f, 0f);
				}
				if (OSY >= 0f) {
					OSY = Mathf.Max (OSY - 1f, 0f);
				}
				if (OSZ >= 0f) {
					OSZ = Mathf.Max (OSZ - 1f, 0f);
				}
				if (OSX <= 0f) {
					OSX = Mathf.Min (OSX + 1f, 0f);
				}
				if (OSY <= 0f) {
					OSY = Mathf.Min (OSY + 1f, 0f);
				}
				if (OSZ <= 0f) {
					OSZ = Mathf.Min (OSZ + 1f, 0f);
				}
			}
		}
	}
	/// <summary>
	/// Each physics step runs in this order: gravity toward the active planet, airborne torque and
	/// tricks, speed decay, forward movement, then turning.
	/// </summary>
	void FixedUpdate()
	{
		//Gravity
		if (looping == false && oakgrav == false) {
			rigid.AddForce((planet.transform.position - transform.position).normalized * planetgrav);
		}
		if (looping == false && oakgrav == true) {
			rigid.AddForce((planet.transform.position - transform.position).normalized * planetgrav * 0.75f);
		}
		//Torque keeps skater vert during ollie
		if (jumpbool == false) {
			// After TorqueFixAni the torque drops from 0.045 to 0.035, until ToCoast clears the
			// flag.
			if (torquefix == false) {
				rigid.AddTorque (transform.right * 0.045f);
			}
			if (torquefix == true) {
				rigid.AddTorque (transform.right * 0.035f);
			}
		}

		// Leaving any collider sets canfall and floor contact clears it, so this block handles the
		// airborne rider.
		if (canfall == true) {
			push2bool = true;
			if (Input.GetKey ("up")) {
				rigid.AddTorque (transform.right * 0.035f);
			}
			// Each press of down while unlocked advances trick through 1 to 4 and wraps. Tricks 1,
			// 2, 3 and 4 set trick1, trick3, trick4 and trick2. tricklock then blocks further
			// tricks until ResetTrick or ToCoast, and landing on the floor while it is still set
			// causes a bail.
			if (Input.GetKey ("down") && tricklock == false) {
				trickconfirm = true;
				trick = trick + 1;
				if (trick >= 5) {
					trick = 1;
				}
				if (trick == 1) {
					tricklock = true;
					par_trick1 = 1;
					Instantiate (auspecial, transform.position + transform.forward, transform.rotation);
				}
				if (trick == 2) {
					tricklock = true;
					par_trick3 = 1;
					Instantiate (auspecial, transform.position + transform.forward, transform.rotation);
				}
				if (trick == 3) {
					tricklock = true;
					par_trick4 = 1;
					Instantiate (auspecial, transform.position + transform.forward, transform.rotation);
				}
				if (trick == 4) {
					tricklock = true;
					par_trick2 = 1;
					Instantiate (auspecial, transform.position + transform.forward, transform.rotation);
					Instantiate (auguitar, transform.position + transform.forward, transform.rotation);
				}
			}
			// The countdown passes below 115 after 36 airborne steps. A launcher takes 100 off it,
			// which puts it past that point at once.
			uptoolong = uptoolong - 1;
			if (uptoolong < 115f) {
				par_push = 0;
				par_push2 = 0;
				aucontrol.SendMessage ("Decrease");
				rigid.angularDrag = .5f;
				//Calculate terrain normal
				var terrainnormal = transform.position - planet.position;
				//Set rotation to normal
				targetRotation = Quaternion.FromToRotation (transform.up, terrainnormal) * transform.rotation;
				transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, 3 * Time.deltaTime);
				looping = false;
			}
			// Clamped at zero, so the fall state lasts until OnCollisionEnter resets the counter.
			if (uptoolong <= 0) {
				uptoolong = 0;
				par_fall = 1;
				looping = false;
			}
			// Space while falling plays a sound when pressed and, while held, raises gravity to
			// 35. OnCollisionStay overwrites that value on the next contact.
			if (par_fall == 1 && Input.GetKeyDown ("space")) {
				Instantiate (auflow, transform.position, transform.rotation);
				
			}
			if (par_fall == 1 && Input.GetKey ("space")) {
				planetgrav = 35f;
			}
		}
		
		eulerAngleVelocityL = new Vector3(0f, rotL, 0f);
		eulerAngleVelocityR = new Vector3(0f, rotR, 0f);

		Offset = new Vector3 (OSX, OSY, OSZ);

		ollieadjust = new Vector3 (transform.rotation.x, 1f, transform.rotation.z);

		// Holding up adds 0.085 and the decay takes 0.05, a net gain of 0.035 per step until
		// pushing stops at 7.5.
		if (forwardmotion > 0) {
			forwardmotion = forwardmotion - 0.05f;
		}
		// At zero speed the push animation stops. An airborne rider keeps the coast pose.
		if (forwardmotion <= 0) {
			forwardmotion = 0;
			par_push = 0;
			if (offground == false) {
				par_coast = 0;
			}
			if (offground == true) {
				par_coast = 1;
			}
		}

		// && binds tighter than ||, so coasting moves the body even during an Obstacle2 bump;
		// collide stops only a push without coasting.
		if (par_coast >= 0.5f || par_push >= 0.5f && collide == false) {
			rigid.MovePosition (transform.position + transform.forward * Time.deltaTime * forwardmotion);
		}

		// Holds the body in place when the rider is neither coasting nor pushing.
		if (par_coast <= 0.5f && par_push <= 0.55f) {
			rigid.MovePosition (transform.position);
			rotL = 150f;
			rotR = 150f;
		}

		// The push animation is shown only while no ollie is in progress.
		if (Input.GetKey ("up") && bail == false && forwardmotion < 7.5f) {
			forwardmotion = forwardmotion + 0.085f;
			if (jumpbool == true) {
				par_push = 1;
			}
		}

		// Standing still, after Leaplock, or in the air, the turn speed is set to 85. While moving
		// it ramps up 3 per step from 0 and hits the 85 cap on the 29th step. The rotation applied
		// this step comes from eulerAngleVelocityL, which was set before this block.
		if (Input.GetKey ("left") && bail == false) {
			pivotL = true;
			if ((par_coast <= 0.5f && par_push <= 0.5f) || leaplock == true) {
				rotL = 85f;
			}
			if (par_coast >= 0.5f || par_push >= 0.5f && rotL <= 100) {
				rotL = rotL + 3f;
				if (rotL > 85) {
					rotL = 85;
				}
			}
			if (canfall == true) {
				rotL = 85f;
			}
			Quaternion deltaRotationL = Quaternion.Euler(eulerAngleVelocityL * Time.deltaTime * -1);
			rigid.MoveRotation(rigid.rotation * deltaRotationL);	
			par_tiltL = 1;
			par_tiltR = 0;
		} else {
			// Releasing the key resets the turn speed to zero, so the next turn ramps up again.
			rotL = 0f;
			pivotL = false;
			par_tiltL = 0;
		}

		// Mirror of the left turn, with positive rotation.
		if (Input.GetKey ("right") && bail == false) {
			pivotR = true;
			if ((par_coast <= 0.5f && par_push <= 0.5f) || leaplock == true) {
				rotR = 85f;
			}
			if (par_coast >= 0.5f || par_push >= 0.5f && rotR <= 100) {
				rotR = rotR + 3f;
				if (rotR > 85) {
					rotR = 85;
				}
			}
			if (canfall == true) {
				rotR = 85f;
			}
			Quaternion deltaRotationR = Quaternion.Euler(eulerAngleVelocityR * Time.deltaTime);
			rigid.MoveRotation(rigid.rotation * deltaRotationR);
			par_tiltR = 1;
			par_tiltL = 0;
		} else {
			rotR = 0f;
			pivotR = false;
			par_tiltR = 0;
		}
	}


	/// <summary>
	/// Runs every physics step while touching a collider. It handles ollie input, floor-normal
	/// tracking, the rolling sound and the strength of gravity.
	/// </summary>
	void OnCollisionStay(Collision col)
	{
		if(col.gameObject.tag == "Floor")
		{
			canfall = false;

			// An ollie needs space, an unused jump, coasting and no bail. It sets upward velocity
			// to 9.5 and clears jumpbool until ToCoast. CheckFloats sends the state to the
			// animator at once instead of waiting for Update.
			if (Input.GetKey ("space") && jumpbool == true && par_coast >= 0.5 && bail == false) {
				anim.SetFloat ("par_ollie", par_ollie);
				par_ollie = 1;
				CheckFloats ();
				rigid.velocity = transform.up * 9.5f;
				jumpbool = false;
				Instantiate (auollie, transform.position + transform.forward, transform.rotation);
				aucontrol.SendMessage ("Decrease");
			}
			foreach (ContactPoint contact in col.contacts)
			{
				ContactPoint contact2 = col.contacts[0];
				transform.rotation = Quaternion.Euler (hit.point) * transform.rotation;
				// Each contact overwrites normaladjust, so the last contact's normal wins.
				normaladjust = contact.normal;

				// Only Y rotation is frozen while touching the floor. OnCollisionEnter resets the
				// constraints to None.
				if (bail == false) {
					rigid.constraints = RigidbodyConstraints.FreezeRotationY;
				}
				if (Input.GetKey ("space")) {
					transform.rotation = Quaternion.FromToRotation (transform.up, contact2.normal) * transform.rotation;
				}
			}
			// The rolling sound plays while up is held on the floor and pauses on release.
			if (Input.GetKey ("up") && bail == false && audiosource.isPlaying == false) {
				GetComponent<AudioSource>().Play ();
			}
			if (!Input.GetKey ("up") && bail == false && audiosource.isPlaying == true) {
				GetComponent<AudioSource>().Pause ();
			}
		}
		// Touching anything other than the floor during an ollie sets a strong pull of 50. Any
		// other contact sets 12.5, replacing the starting 17.5.
		if (col.gameObject.tag != "Floor" && jumpbool == false) {
			planetgrav = 50f;
		} else {
			planetgrav = 12.5f;
		}
	}

	/// <summary>
	/// Reacts to the first contact with each collider by tag. Landing resets airborne state and
	/// raises the music. Landing with a trick still locked, or hitting Obstacle or Water, bails.
	/// Obstacle2 starts a bump.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		offground = false;
		// Landing while tricklock is still set, before ResetTrick clears it, counts as a bail.
		if (col.gameObject.tag == "Floor" && tricklock == true) {
			if (bail == false) {
				Bail ();
				BailAU ();
				bail = true;
			}
		}
		rigid.constraints = RigidbodyConstraints.None;
		if (col.gameObject.tag == "Floor") {
			par_fall = 0;
			uptoolong = 150;
			aucontrol.SendMessage ("Increase");
			rigid.angularDrag = 2.5f;
		}
		// This groups as (Floor and leaplock) or canfall, so any contact after being airborne
		// returns the rider to coasting, not only floor contact.
		if (col.gameObject.tag == "Floor" && leaplock == true || canfall == true) {
			ToCoast ();
			if (landbool == true) {
				landbool = false;
				Instantiate (auland, transform.position + transform.forward, transform.rotation);
				StartCoroutine (LandAgain ());
			}
		}
		if (col.gameObject.tag == "Obstacle2") {
			collide = true;
			anim.SetFloat ("par_bump", par_bump);
			par_bump = 1;
		}
		// Landing after a trick plays a landing voice clip.
		if (col.gameObject.tag == "Floor" && trickconfirm == true && bail == false) {
			trickconfirm = false;
			LandAU ();
		}
		if (col.gameObject.tag == "Obstacle") {
			if (bail == false) {
				Bail ();
				BailAU ();
				bail = true;
			}
		}
		if (col.gameObject.tag == "Water") {
			if (bail == false) {	//Water
				Instantiate (auwater, transform.position, transform.rotation);
				Instantiate (splashfx, transform.position, transform.rotation);
				Bail ();
				BailAU ();
				bail = true;
			}
		}
	}

	/// <summary>
	/// Leaving any collider marks the rider airborne. Leaving the floor also lowers the music and
	/// pauses the rolling sound.
	/// </summary>
	void OnCollisionExit(Collision col)
	{

		offground = true;
		canfall = true;
		if (col.gameObject.tag == "Floor" && jumpbool == false && bail == false) {
			rigid.constraints = RigidbodyConstraints.FreezeRotationX;
			rigid.constraints = RigidbodyConstraints.FreezeRotationY;
			rigid.constraints = RigidbodyConstraints.FreezeRotationZ;
			jumpbool = false;
		}
		if(col.gameObject.tag == "Floor") {
			aucontrol.SendMessage ("Decrease");
			canfall = true;
			if (audiosource.isPlaying == true) {
				GetComponent<AudioSource>().Pause ();
			}
		}
	}

	/// <summary>
	/// Reacts to trigger volumes by tag. Floor or Obstacle bails. Launcher throws the rider forward
	/// and up. World tags swap the gravity target. TeleDoor teleports, and the loop markers switch
	/// gravity off and back on.
	/// </summary>
	void OnTriggerEnter(Collider trig) {
		if (trig.gameObject.tag == "Floor" || trig.gameObject.tag == "Obstacle") {
			if (bail == false) {
				Bail ();
				BailAU ();
				bail = true;
			}
		}
		if (trig.gameObject.tag == "Launcher") {
			LaunchAU ();
			rigid.velocity = transform.forward * 20.5f + transform.up * 1.5f;
			canfall = true;
			// Starting from 150 this leaves 50, below the 115 threshold, so righting begins on the
			// next airborne step.
			uptoolong = uptoolong - 100;
			Instantiate (aulaunch, transform.position + transform.forward, transform.rotation);
		}
		if (trig.gameObject.tag == "LA") {
			planet = planLA;
			oakgrav = false;
		}
		if (trig.gameObject.tag == "NYC") {
			planet = planNYC;
			oakgrav = false;
		}
		if (trig.gameObject.tag == "NRK") {
			planet = planNRK;
			oakgrav = false;
		}
		if (trig.gameObject.tag == "OAK") {
			planet = planOAK;
			oakgrav = true;
		}
		if (trig.gameObject.tag == "TeleDoor") {
			Instantiate (auturn, transform.position + transform.forward, transform.rotation);
			Teleport ();
		}
		if (trig.gameObject.tag == "LoopBegin") {
			looping = true;
			Instantiate (auflow, transform.position, transform.rotation);
		}
		if (trig.gameObject.tag == "LoopEnd") {
			looping = false;
			Instantiate (auflow, transform.position, transform.rotation);
		}
	}

	/// <summary>
	/// Each physics step inside an Ahead trigger removes 3.5 speed, and FixedUpdate clamps negative
	/// speed to zero.
	/// </summary>
	void OnTriggerStay(Collider trig) {
		if (trig.gameObject.tag == "Ahead") {
			forwardmotion = forwardmotion - 3.5f;
		}
	}

	//########################################
	//MECHANICS
	//########################################

	public void Leaplock() {
		leaplock = true;

	}
	public void TorqueFixAni () {
		torquefix = true;
	}
	/// <summary>
	/// Clears the trick floats and the lock, so another trick can start and landing no longer
	/// bails.
	/// </summary>
	public void ResetTrick() {
		par_trick1 = 0;
		par_trick2 = 0;
		par_trick3 = 0;
		par_trick4 = 0;
		tricklock = false;
	}
	/// <summary>
	/// Returns every motion and trick flag to the grounded coasting state. It runs on landing and
	/// at the end of Bail.
	/// </summary>
	public void ToCoast() {
		par_coast = 1;
		par_push = 0;
		par_push2 = 0;
		par_ollie = 0;
		par_bump = 0;
		par_fall = 0;
		push2bool = false;
		jumpbool = true;
		leaplock = false;
		collide = false;
		torquefix = false;
		canfall = false;
		par_trick1 = 0;
		par_trick2 = 0;
		par_trick3 = 0;
		par_trick4 = 0;
		tricklock = false;
	}

	/// <summary>
	/// Moves to the spawn point chosen on the previous call, then picks the next one at random. An
	/// empty spawnPoints array throws on the index.
	/// </summary>
	public void Teleport() {
		teleflash.SendMessage ("Flash");
		officialPoint = spawnPoints[index];
		index = Random.Range(0, spawnPoints.Length);
		transform.position = officialPoint.transform.position;
		transform.rotation = officialPoint.transform.rotation;
	}
	/// <summary>
	/// The bail check makes it run once per crash. It stops tricks and motion, disables the
	/// animator, notifies children and the music controller, enables every child collider and
	/// schedules Reanimate.
	/// </summary>
	public void Bail() {
		if (bail == false) {
			par_trick1 = 0;
			par_trick2 = 0;
			par_trick3 = 0;
			par_trick4 = 0;
			trickconfirm = false;
			looping = false;
			bail = true;
			Instantiate(aucrash, transform.position + transform.forward, transform.rotation);
			bailgraphic.SendMessage ("Bail");
			anim.enabled = false;
			aucontrol.SendMessage ("Decrease2");
			// This also reaches this component's own Bail, which returns at once because bail was
			// set above.
			BroadcastMessage ("Bail");
			Collider[] colliders = GetComponentsInChildren<Collider>();
			foreach (Collider col in colliders)
			{
				col.enabled = true;
			}
			forwardmotion = 0;
			rigid.velocity = new Vector3(0, 0, 0);
			if (rotL <= 0) {
				rotL = 0;
			}
			if (rotR <= 0) {
				rotR = 0;
			}
			StartCoroutine (Reanimate ());
			ToCoast ();
		}
	}
	/// <summary>
	/// Cycles 1, 2, 3 and spawns two copies of the chosen clip object.
	/// </summary>
	public void BailAU() {
		bailau = bailau + 1;
		if (bailau >= 4) {
			bailau = 1;
		}
		if (bailau == 1) {
			Instantiate (aubail1, transform.position + transform.forward, transform.rotation);
			Instantiate (aubail1, transform.position + transform.forward, transform.rotation);
		}
		if (bailau == 2) {
			Instantiate (aubail2, transform.position + transform.forward, transform.rotation);
			Instantiate (aubail2, transform.position + transform.forward, transform.rotation);
		}
		if (bailau == 3) {
			Instantiate (aubail3, transform.position + transform.forward, transform.rotation);
			Instantiate (aubail3, transform.position + transform.forward, transform.rotation);
		}
	}
	/// <summary>
	/// shoutbool blocks further shouts for 0.75 seconds through ShoutAgain, and the counter doesn't
	/// advance while it is blocked.
	/// </summary>
	public void LaunchAU() {
		if (shoutbool == false) {
			launchau = launchau + 1;
			if (launchau >= 5) {
				launchau = 1;
			}
			if (launchau == 1) {
				shoutbool = true;
				StartCoroutine(ShoutAgain());
				Instantiate (aulaunch1, transform.position + transform.forward, transform.rotation);
				Instantiate (aulaunch1, transform.position + transform.forward, transform.rotation);
			}
			if (launchau == 2) {
				shoutbool = true;
				StartCoroutine(ShoutAgain());
			}
			if (launchau == 3) {
				shoutbool = true;
				StartCoroutine(ShoutAgain());
				Instantiate (aulaunch2, transform.position + transform.forward, transform.rotation);
				Instantiate (aulaunch2, transform.position + transform.forward, transform.rotation);
			}
			if (launchau == 4) {
				shoutbool = true;
				StartCoroutine(ShoutAgain());
			}
		}
	}
	/// <summary>
	/// Cycles through three landing clips, one per call.
	/// </summary>
	public void LandAU() {
		{
			landau = landau + 1;
			if (landau >= 4) {
				landau = 1;
			}
			if (landau == 1) {
				Instantiate (auland1, transform.position + transform.forward, transform.rotation);
			}
			if (landau == 2) {
				Instantiate (auland2, transform.position + transform.forward, transform.rotation);
			}
			if (landau == 3) {
				Instantiate (auland3, transform.position + transform.forward, transform.rotation);
			}
		}
	}
	IEnumerator LandAgain()
	{
		yield return new WaitForSeconds(1.75f);
		landbool = true;
	}
	IEnumerator ShoutAgain()
	{
		yield return new WaitForSeconds(0.75f);
		shoutbool = false;
	}

	/// <summary>
	/// After two seconds, if the rider is still bailed, restores animation and respawns at a spawn
	/// point the same way Teleport does. It then re-enables only the eight animated colliders, as
	/// Start does.
	/// </summary>
	IEnumerator Reanimate() 
	{
		yield return new WaitForSeconds(2);
		if (bail == true) {
			looping = false;
			bail = false;
			anim.enabled = true;
			BroadcastMessage ("Reanimate");
			officialPoint = spawnPoints[index];
			index = Random.Range(0, spawnPoints.Length);
			transform.position = officialPoint.transform.position;
			transform.rotation = officialPoint.transform.rotation;

			aucontrol.SendMessage ("Increase2");
			Collider[] colliders = GetComponentsInChildren<Collider>();
			foreach (Collider col in colliders)
			{
				col.enabled = false;
			}
			colz1.enabled = true;
			colz2.enabled = true;
			colz3.enabled = true;
			colz4.enabled = true;
			colz5.enabled = true;
			colz6.enabled = true;
			head.enabled = true;
			chest.enabled = true;
		}
	}

	/// <summary>
	/// Same parameter copy as Update, for callers that need it applied at once.
	/// </summary>
	public void CheckFloats() {
		anim.SetFloat ("par_push", par_push);
		anim.SetFloat ("par_push2", par_push2);
		anim.SetFloat ("par_coast", par_coast);
		anim.SetFloat ("par_tiltL", par_tiltL);
		anim.SetFloat ("par_tiltR", par_tiltR);
		anim.SetFloat ("par_ollie", par_ollie);
		anim.SetFloat ("par_bump", par_bump);
		anim.SetFloat ("par_fall", par_fall);
		anim.SetFloat ("par_trick1", par_trick1);
		anim.SetFloat ("par_trick2", par_trick2);
		anim.SetFloat ("par_trick3", par_trick3);
		anim.SetFloat ("par_trick4", par_trick4);
	}
}
