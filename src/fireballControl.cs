/*
 * Animates a hazard that bobs around its start z, then on a timer leaps up in z under gravity and
 * lands back at its start height with a splash. Type 0 leaps straight up, spinning about z and
 * pitching with vertical speed. Type 1, set by setType with com 3 or more, also moves sideways in
 * x and reverses direction on each landing. Update switches between the floating branch, which
 * counts toward startLeap, and the leaping branch, which ends on landing; rotation eases toward
 * rotTarget every frame.
 */
using UnityEngine;

public class fireballControl : MonoBehaviour {

	public GameObject splashSpray;
	private Transform fireSpray;
	private int moveDir = 1;
	private int waitLimit = 55;
	private float waitCounter = 0;
	private bool leaping = false;
	private float floatCounter = 0;
	private int floatLimit = 10;
	private bool floatRising = true;
	private static float floatHeight = 0.5f;
	private static float velTerminal = 20;
	private static float grav = 5;
	private Vector3 posInitial;
	private Vector3 rotDefault;
	private Vector3 rotTarget;
	private Vector3 rot;
	private float spinCurrent = 0;
	private float spinSpeed = 0;
	private float spinSpeedTarget = 0;
	private int type;
	private float velLeap;
	private float velSide;
	private bool rising = true;
	private Vector3 speed;
	private Vector3 posTarget;

	public void Awake () {

		posInitial = transform.position;
		posTarget = transform.position;
		speed = Vector3.zero;
		rotDefault = new Vector3(300,0,180);
		rot = rotDefault;
		rotTarget = rotDefault;
		transform.localEulerAngles = rotDefault;
		fireSpray = transform.Find ("fireSpray");

	}

	/// <summary>
	/// q 1 starts the wait one full limit behind, so the first leap comes after 110 ticks (4.4 s)
	/// instead of 55. For com 3 and up the checks run in order and later ones overwrite: com 3 ends
	/// with 6.8/2.85 and com 6 with 7.2/3.6, and com 5 and 6 start moving toward -x.
	/// </summary>
	public void setType (int com, int q) {
		if (q == 1)
			waitCounter = waitCounter-waitLimit;
		if (com == 0)
			velLeap = 5.25f;
		if (com == 1)
			velLeap = 6.8f;
		if (com == 2)
			velLeap = 8.25f;
		if (com >= 3) {
			type = 1;
			if (com == 3 || com == 6)
				velLeap = 5;
			if (com == 3 || com == 5) {
				velLeap = 6.8f;
				velSide = 2.85f;
			}
			if (com == 4 || com == 6) {
				velLeap = 7.2f;
				velSide = 3.6f;
			}
			if (com >= 5)
				moveDir = -1;
		}
	}
	
	public void Update () {

		if (type == 0) {
			spinSpeed += (spinSpeedTarget-spinSpeed)*(Time.deltaTime*5);
			spinCurrent += spinSpeed*Time.deltaTime;
			rotTarget.z = spinCurrent;
		}

		if (leaping) {

			// Gravity removes 5 units per second from the vertical speed, which is capped at -20.
			speed.z -= Time.deltaTime * grav;

			if (!(speed.z >= -velTerminal))
				speed.z = -velTerminal;

			Vector3 newPos = speed*Time.deltaTime;

			if (type == 0) {
				// Pitch tracks vertical speed, clamped to 140..340; e.g. 5.25 gives 328.75 and -2
				// gives 220.
				rotTarget.x = 250+speed.z*15;

				if (rotTarget.x > 340)
					rotTarget.x = 340;
				if (rotTarget.x < 140)
					rotTarget.x = 140;
			}else {
				rotTarget.z += Time.deltaTime*30*moveDir;
				rotTarget.y = speed.z*10*-moveDir+moveDir*90;
			}


			transform.position += newPos;

			// Landing is tested only after the fall has begun, so a leap starting at posInitial.z
			// is not caught on its first frame.
			if (speed.z < 0 && rising)
				rising = false;

			if (!rising)
				if (transform.position.z <= posInitial.z) {
					Vector3 landPos = transform.position;
					landPos.z = posInitial.z;
					transform.position = landPos;
					speed = Vector3.zero;
					leaping = false;
					fireSpray.GetComponent<ParticleEmitter>().emit = false;
					rotTarget = new Vector3 (rotDefault.x,rotDefault.y,spinCurrent);
					spinSpeedTarget = 25;
					posTarget = transform.position;
					if (type == 1)
						if (moveDir == 1)
							moveDir = -1;
						else
							moveDir = 1;
					splash();
				}
		}else {
			// Every 10 ticks (0.4 s) the target toggles between the start z and 0.5 below it,
			// eased at 3 per second.
			floatCounter += Time.deltaTime*25;
			if (floatRising) {
				if (floatCounter >= floatLimit) {
					posTarget.z = posInitial.z-floatHeight;
					floatCounter = 0;
					floatRising = false;
				}
			}else {
				if (floatCounter >= floatLimit) {
					posTarget.z = posInitial.z;
					floatCounter = 0;
					floatRising = true;
				}
			}
			transform.position += (posTarget - transform.position)*(Time.deltaTime*3);
			waitCounter += Time.deltaTime*25;
			// With no offset, a leap starts every 55 ticks, about 2.2 s of floating.
			if (waitCounter >= waitLimit) {
				waitCounter = 0;
				floatRising = true;
				startLeap();
			}
		}
		rot = Vector3.Slerp (rot, rotTarget, Time.deltaTime*4);
		transform.localEulerAngles = rot;

	}

	private void splash () {
		Vector3 splashPosition = transform.position;
		splashPosition.z -= 1;
		Quaternion splashRotation = new Quaternion(0,0,0,0);
		GameObject newSplash = Instantiate (splashSpray, splashPosition, splashRotation) as GameObject;
	}

	private void startLeap () {
		rising = true;
		speed.z = velLeap;
		leaping = true;
		spinSpeedTarget = 200;
		if (type == 1)
			speed.x = moveDir*velSide;
		splash();
		GetComponent<soundControl>().playDist();
		fireSpray.GetComponent<ParticleEmitter>().emit = true;
	}
}
