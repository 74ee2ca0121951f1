/*
 * Runs an enemy that turns toward the player and lunges out to bite when the player comes close on
 * its open side. setType picks one of four directions, which fixes the lunge point and base
 * rotation. playerRespawn supplies or clears the player. kill hides or shows it. Update eases
 * rotation and position toward their targets every frame, even with no player. stopSnapping sets
 * the wait animation, resets the child snapperAnimControl and sends the body back to its start. It
 * needs a child "snapper" with "wait" and "attack" clips.
 */
using UnityEngine;

[System.Serializable]
public class snapperControl : MonoBehaviour
{
	private Quaternion rotTarget;
	
	private int type;
	
	private bool playerExists;
	private GameObject player;
	
	private bool attacking = false;
	
	private Transform animHolder;
	
	private Vector3 posInitial;
	private Vector3 posSnap;
	private Vector3 posTarget;
	
	public bool alive = true;
	
	private Transform meshHolder;

	
	public void Awake()
	{
		posInitial = transform.position;
		posSnap = transform.position;
		posTarget = posInitial;
	
		animHolder = transform.Find("snapper");
		animHolder.animation["wait"].speed = 0.75f;
		animHolder.animation["attack"].speed = 2;
		
		meshHolder = transform.Find("snapper/MESH_snapper");
	}
	
	public void Start()
	{
		stopSnapping();
	}
	
	public void setType(int com, int frenzy)
	{
		// A trigger collider no longer blocks other bodies physically.
		if (frenzy > 0) collider.isTrigger = true;
		
		// com 2 to 5 become types 0 to 3, which lunge 1.75 units along +z, -z, +x and -x. Any
		// other com leaves posSnap at the start position.
		type = com-2;
		
		if (type == 0)
		{
			posSnap.z += 1.75f;
			rotTarget = new Quaternion(-0.3f,0.6f,0.6f,-0.3f);
		}
		if (type == 1)
		{
			posSnap.z -= 1.75f;
			rotTarget = new Quaternion(-0.6f,-0.3f,0.3f,0.6f);
		}
		
		if (type == 2)
		{
			posSnap.x += 1.75f;
			rotTarget = new Quaternion(-0.7f,-0.7f,-0.1f,0.1f);
		}
		if (type == 3)
		{
			posSnap.x -= 1.75f;
			rotTarget = new Quaternion(-0.7f,0.7f,0.1f,0.1f);
		}
	}
	
	public void Update()
	{
		
		if (playerExists && alive)
		{
			if (type == 0 || type == 1)
			{
				// Types facing along z lean toward the player's side in x. Types facing along x
				// lean toward the player's side in z.
				if (player.transform.position.x < transform.position.x)
				{
					if (type == 0) rotTarget = new Quaternion(-0.45f,0.55f,0.55f,-0.45f);
					if (type == 1) rotTarget = new Quaternion(-0.55f,-0.45f,0.45f,0.55f);
				}
				else
				{
					if (type == 0) rotTarget = new Quaternion(-0.45f,-0.55f,-0.55f,-0.45f);
					if (type == 1) rotTarget = new Quaternion(-0.55f,0.45f,-0.45f,0.55f);
				}
			}
			
			if (type == 2 || type == 3)
			{
				if (player.transform.position.z > transform.position.z)
				{
					if (type == 2) rotTarget = new Quaternion(-0.1f,-0.1f,-0.7f,0.7f);
					if (type == 3) rotTarget = new Quaternion(-0.1f,0.1f,0.7f,0.7f);
				}
				else
				{
					if (type == 2) rotTarget = new Quaternion(-0.7f,-0.7f,-0.1f,0.1f);
					if (type == 3) rotTarget = new Quaternion(-0.7f,0.7f,0.1f,0.1f);
				}
			}

			float dist = Vector3.Distance(player.transform.position,transform.position);
			
			// An attack needs a distance under 4.5 and the player no more than 0.5 behind the
			// facing line. For example, a type 0 snapper at z=10 attacks a player at z=9.6 but not
			// at z=9.4.
			if (dist < 4.5f && (type == 0 && player.transform.position.z > transform.position.z-0.5f ||
				type == 1 && player.transform.position.z < transform.position.z+0.5f ||
				type == 2 && player.transform.position.x > transform.position.x-0.5f ||
				type == 3 && player.transform.position.x < transform.position.x+0.5f))
			{	
				if (!attacking)
				{
					((soundControl)GetComponent(typeof(soundControl))).playDist();
				
					animHolder.animation.CrossFade("attack",0.55f);
					((snapperAnimControl)animHolder.GetComponent(typeof(snapperAnimControl))).snapping = true;
					
					attacking = true;
					
					posTarget = posSnap;
				}
			}
			else
			{
				// Between 4.5 and 6.5 nothing changes, so an attack that has started keeps going
				// until the player is beyond 6.5. This stops it from flickering at the edge.
				if (dist > 6.5f)
				{
					if (attacking)
					{
						stopSnapping();
					}
				}
			}
		}
		
		// Both easings depend on frame rate. Each frame the position covers 2.45×deltaTime of the
		// remaining gap, about 4% per frame at 60 fps.
		transform.rotation = Quaternion.Slerp(transform.rotation, rotTarget, Time.deltaTime*2.5f);
		
		transform.position += (posTarget-transform.position)*(Time.deltaTime*2.45f);
	}
	
	public void stopSnapping()
	{
		animHolder.animation.CrossFade("wait",0.55f);
		((snapperAnimControl)animHolder.GetComponent(typeof(snapperAnimControl))).snapping = false;
		((snapperAnimControl)animHolder.GetComponent(typeof(snapperAnimControl))).snapEvent(1);
		
		((snapperAnimControl)animHolder.GetComponent(typeof(snapperAnimControl))).changeFace(3);
		
		attacking = false;
			
		posTarget = posInitial;
	}
	
	public void playerRespawn(int com)
	{
		if (com == 0)
		{
			playerExists = true;
			player = GameObject.FindWithTag("Player");
			// Respawning brings the snapper back. This does nothing if it is already alive.
			kill (true);
		}
		else
		{
			playerExists = false;
			if (attacking) stopSnapping();
		}
	}
	
	public void kill(bool com)
	{
		// The guard makes repeated calls with the same value do nothing.
		if (alive != com)
		{
			collider.enabled = com;
			meshHolder.renderer.enabled = com;
			
			alive = com;
			
			if (com)
			{
				animHolder.animation.Play();
			}
			else
			{
				animHolder.animation.Stop();
				stopSnapping();
			}
		}
	}
}
