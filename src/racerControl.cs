/*
 * An AI racer that steers through the race gates in id order and then across the finish line, for
 * raceControl's lapTotal laps. It stays still until go gathers the gates and finish line from the
 * trigger-tagged objects, because the heading starts at zero. While it races, racePos ranks it:
 * each gate or finish line passed adds 100, plus 50 minus the distance to the next target.
 */
using UnityEngine;

[System.Serializable]
public class racerControl : MonoBehaviour {
	public int id;
	public string racerID;
	public float racePos;
	public int rank;

	private GameObject lControl;
	private Transform[] gates;
	private Transform finishLine;
	private int tCurrent;
	private int tPos;
	private int lap = 1;
	private bool canPassFinish;
	private bool racing;
	private bool winner;

	private float speed;
	private float speedTarget;
	private float topSpeed;
	private float offset;
	private Vector3 dirSpeed;

	public void Awake () {
		lControl = GameObject.FindWithTag("GameController");
		rigidbody.useGravity = false;
		// Top speed falls between 5.5 and 6.5; the golden worm always gets 6.6.
		topSpeed = 5.5f + Random.value;
		if (racerID == "GOLDEN WORM") topSpeed = 6.6f;
		// A side offset from -1.5 to 1.5 along the target's right axis, so the racers spread
		// across each gate.
		offset = Random.value * 3 - 1.5f;
	}

	public void go () {
		raceControl rc = lControl.GetComponent<raceControl>();
		gates = new Transform[rc.racePointTotal];
		foreach (GameObject t in GameObject.FindGameObjectsWithTag("trigger")) {
			triggerControl tc = t.GetComponent<triggerControl>();
			// Gates with ids at or beyond racePointTotal are not kept.
			if (tc.type == 2 && tc.id < gates.Length) gates[tc.id] = t.transform;
			if (tc.type == 3) finishLine = t.transform;
		}
		speedTarget = topSpeed;
		racing = true;
	}

	private Transform target () {
		if (canPassFinish) return finishLine;
		return gates[tCurrent];
	}

	public void Update () {
		// Example: after 3 passes and 10 units from the next target, racePos = 50 - 10 + 300 =
		// 340.
		if (racing) racePos = 50 - Vector3.Distance(transform.position, target().position) + tPos * 100;
		if (winner) transform.rotation = Quaternion.Slerp(transform.rotation, lControl.GetComponent<raceControl>().winDir.transform.rotation, Time.deltaTime * 8.5f);
	}

	public void FixedUpdate () {
		// Speed and heading each ease toward their targets, so turns and stops are gradual.
		speed += (speedTarget - speed) * (Time.deltaTime * 2);
		if (gates != null) {
			Transform t = target();
			Vector3 look = t.position + t.right * offset - transform.position;
			look.y = 0;
			dirSpeed += (look.normalized - dirSpeed) * (Time.deltaTime * 4);
		}
		rigidbody.velocity = dirSpeed * speed;
		if (!winner && dirSpeed.sqrMagnitude > 0.01f) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dirSpeed), Time.deltaTime * 5);
	}

	public void OnTriggerEnter (Collider col) {
		GameObject g = col.gameObject;
		if (!racing || g.tag != "trigger") return;
		triggerControl tc = g.GetComponent<triggerControl>();
		// Only the next gate in order counts; after the last one tCurrent wraps to 0 and the
		// finish line becomes the target.
		if (tc.type == 2 && !canPassFinish && tc.id == tCurrent) {
			tCurrent++;
			tPos++;
			if (tCurrent == gates.Length) {
				tCurrent = 0;
				canPassFinish = true;
			}
		}
		else if (tc.type == 3 && canPassFinish) {
			lap++;
			tPos++;
			canPassFinish = false;
			raceControl rc = lControl.GetComponent<raceControl>();
			// Laps start at 1, so crossing after lap lapTotal ends the race: the racer stops and
			// racerFinish's return value replaces racePos.
			if (lap == rc.lapTotal + 1) {
				racing = false;
				speedTarget = 0;
				racePos = rc.racerFinish(id);
			}
		}
	}

	public void endRace (int com) {
		winner = com == 2;
	}
}
