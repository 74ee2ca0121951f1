/*
 * A tree that plays its idle animation and turns to face a point, normally the player, within 75
 * degrees either side of the base yaw its level edge gives it. setType sets that base yaw and the
 * zone's texture, and lookAtPlayer snaps the tree to a starting point. playerRespawn turns
 * following the tagged Player on or off. Each frame the rotation eases toward the target.
 */
using UnityEngine;

[System.Serializable]
public class treeControl : MonoBehaviour
{
	public Texture texCastle;
	public Texture texTwilight;
	public Texture texDark;

	private Transform animHolder;
	private Transform meshHolder;

	private float baseYaw;
	private Quaternion rotTarget;
	private Vector3 lookPos;

	private bool playerExists;
	private GameObject player;

	public void Awake()
	{
		animHolder = transform.Find("tree");
		meshHolder = transform.Find("tree/MESH_tree");
		animHolder.animation["idle"].speed = 0.6f;
		animHolder.animation.Play("idle");
		rotTarget = transform.rotation;
	}

	public void setType(int zone, int side)
	{
		float[] yaws = {0, 90, 270}; //S, W, E edge: face into the level
		baseYaw = yaws[side];
		rotTarget = Quaternion.Euler(0, baseYaw, 0);
		transform.rotation = rotTarget;

		if (zone == 3) meshHolder.renderer.material.mainTexture = texCastle;
		if (zone == 4) meshHolder.renderer.material.mainTexture = texTwilight;
	}

	public void Update()
	{
		if (playerExists && player) lookPos = player.transform.position;
		turnTo(lookPos);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotTarget, Time.deltaTime * 3);
	}

	private void turnTo(Vector3 pos)
	{
		Vector3 d = pos - transform.position;
		if (d.x == 0 && d.z == 0) return;
		// Example: a base of 90 and a point at yaw 200 give rel 110, which is clamped to 75, so
		// the target yaw is 165.
		float rel = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg - baseYaw;
		while (rel > 180) rel -= 360;
		while (rel < -180) rel += 360;
		rotTarget = Quaternion.Euler(0, baseYaw + Mathf.Clamp(rel, -75, 75), 0);
	}

	public void lookAtPlayer(Vector3 startingPos)
	{
		lookPos = startingPos;
		turnTo(lookPos);
		transform.rotation = rotTarget;
	}

	public void playerRespawn(int com)
	{
		if (com == 0)
		{
			playerExists = true;
			player = GameObject.FindWithTag("Player");
		}
		else
		{
			playerExists = false;
		}
	}

	public void darken()
	{
		meshHolder.renderer.material.mainTexture = texDark;
	}
}
