/*
 * Runs the top-down orthographic camera at a height of 15. Each fixed step it picks a target from
 * the followTarget code and eases toward it, adding a shake offset. While following the player it
 * leads in the direction of travel and stays inside the level bounds. player is set only by
 * playerRespawn, so modes 1 and 2 need that call first. Awake sets screenRangeZ, so setLevelEdge
 * must come after it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class camControl : MonoBehaviour
{
	private GameObject player;
	private GameObject lControl;

	private Vector3 posCurrent;
	private Vector3 posTarget;
	private Vector3 dirOffset;
	
	private int yOffset = 15;

	private float levelEdgeX;
	private float levelEdgeZ;

	private float screenRangeX = 10;
	private float screenRangeZ = 8;

	public int followTarget;
	
	private float shakeAmount;
	private float shakeLimit = .5f;
	private float shakeCounter;
	private Vector3 shakeOffset;

	bool infinite;

	private Vector3 dirOffsetTarget;

    private Transform transTarget;

	public camControl(){}
	
	public void Awake()
	{
        GameObject mControl = GameObject.FindWithTag("Main");
        float aspectMult = (mControl.GetComponent(typeof(mainControl)) as mainControl).aspectMult;
        float zoomMult = (mControl.GetComponent(typeof(mainControl)) as mainControl).zoomMult;
        float zoomGrow = (mControl.GetComponent(typeof(mainControl)) as mainControl).zoomGrow;

        // zoomMult scales both the visible size and the z margin used by the bounds.
        camera.orthographicSize = camera.orthographicSize * zoomMult;
        screenRangeX = 10;
		screenRangeZ = 8 * zoomMult;

		shakeOffset = Vector3.zero;
		dirOffsetTarget = Vector3.zero;
		lControl = GameObject.FindWithTag("GameController");
	}

	public void Start()
	{			
		Vector3 tempV = transform.position; tempV.y = yOffset; transform.position = tempV;
		posCurrent = transform.position;
		posTarget = transform.position;
		dirOffset = Vector3.zero;
	}
	
	public void FixedUpdate()
	{
		if (followTarget == 1)
		{
			if ((player.GetComponent(typeof(playerControl)) as playerControl).deathState == 0)
			{
				// The lead is 0.9 times the player's velocity. At squared speeds of 48 or more it
				// is scaled by 1 - 0.01*(speed² - 48), down to a floor of 0.1. A squared speed of
				// 98 halves the lead, and 138 or more leaves a tenth.
				dirOffsetTarget = player.rigidbody.velocity * .9f;
				
				float pRigidSquared = player.rigidbody.velocity.sqrMagnitude;
				
				if (pRigidSquared >= 48)
				{
					float distAmount = pRigidSquared - 48;
					distAmount *= -.01f;
					distAmount += 1;
					if (distAmount < .1f) distAmount = .1f;
					dirOffsetTarget *= distAmount;
				}
			}
			else
			{
				dirOffsetTarget = Vector3.zero;
			}
			
			// This uses the dirOffset from the previous step, because dirOffset is updated further
			// down.
			posTarget = player.transform.position + dirOffset;
		}
		
		if (followTarget == 2)
		{
			posTarget = (player.GetComponent(typeof(playerControl)) as playerControl).finishPoint;
		}

		if (followTarget == 3 || followTarget == 4)
		{
			posTarget = GameObject.FindWithTag("Player").transform.position;
            // While falling, the camera looks ahead along -z by half the fall speed.
            if (followTarget == 4) posTarget.z = posTarget.z - (GameObject.FindWithTag("Player").GetComponent(typeof(axoFallControl)) as axoFallControl).fallSpeed * .5f;
		}

		if (followTarget == 5)
		{
			posTarget = GameObject.FindWithTag("cake").transform.position;
		}

		if (followTarget == 6)
		{
			posTarget = new Vector3(50, 0, -11.5f);
		}
		
		if (followTarget == 7) posTarget = GameObject.FindWithTag("coin").transform.position;
		
		if (followTarget == 8)
		{
			posTarget = GameObject.FindWithTag("checkPoint").transform.position;
			posTarget.z += 1;
		}
		
		if (followTarget == 9)
		{
			posTarget = GameObject.FindWithTag("exitBubble").transform.position;
		}
		
		if (followTarget == 10)
		{
			posTarget = new Vector3(34.75f, 0, -13.86f);
		}
		
		if (followTarget == 11)
		{
			posTarget = GameObject.FindWithTag("rival").transform.position;
		}
		
		if (followTarget == 12)
		{
			posTarget = GameObject.Find("god").transform.position;
		}
		
		if (followTarget == 13)
		{
			posTarget = new Vector3(106.75f, 15, -10);
			// Mode 13 snaps the camera instead of easing it.
			posCurrent = posTarget;
		}

		if (followTarget == 20) posTarget = transTarget.position;

		posTarget.y = yOffset;		
		// Both eases use a fixed fraction per fixed step rather than deltaTime. The lead closes
		// 7.5% of its gap per step and the position 3.5%.
		dirOffset += (dirOffsetTarget - dirOffset) * .075f;

		if (followTarget == 1) checkLimits();
		posCurrent += (posTarget - posCurrent) * .035f;

		if (shakeAmount > 0)
		{
			shakeCounter += Time.deltaTime * 10;

			shakeAmount -= Time.deltaTime * 10;

			if (shakeCounter >= shakeLimit)
			{
				shakeCounter = 0;

				// Offsets are Ceil(rand*A) - A/2, scaled by 0.1. For A = 9 they span ±0.45. A new
				// offset is picked every 0.05 s, and A fades at 10 per second.
				float shakeX = (Mathf.Ceil(UnityEngine.Random.value * shakeAmount) - (shakeAmount *.5f)) * .1f;
				float shakeZ = (Mathf.Ceil(UnityEngine.Random.value * shakeAmount) - (shakeAmount *.5f)) * .1f;

				shakeOffset = new Vector3(shakeX, 0, shakeZ);
			}

			if (shakeAmount <= 0)
			{
				shakeCounter = 0;
				shakeAmount = 0;
				shakeOffset = Vector3.zero;
			}
		}

		transform.position = posCurrent + shakeOffset;
	}
	
	public void playerRespawn()
	{
		player = GameObject.FindWithTag("Player");
		followTarget = 1;
	}
	
	private void checkLimits()
	{
		// Keeps x between screenRangeX and levelEdgeX and z between levelEdgeZ and -screenRangeZ.
		// If the level is smaller than the screen, the second clamp on each axis wins.
		if (infinite == false)
		{
			if (posTarget.x < screenRangeX) posTarget.x = screenRangeX;
			if (posTarget.x > levelEdgeX) posTarget.x = levelEdgeX;
			
			if (posTarget.z > screenRangeZ * -1) posTarget.z = screenRangeZ * -1;
			if (posTarget.z < levelEdgeZ) posTarget.z = levelEdgeZ;
		}
	}
	
	public void shake(float sAmount)
	{
		// A weaker shake never cuts a stronger one short. Setting the counter to its limit makes
		// the next step pick an offset at once.
		if (shakeAmount < sAmount)
		{
			shakeAmount = sAmount;
			shakeCounter = shakeLimit;
		}
	}
	
	public void setPos(Vector3 playerPos, int com)
	{
		posTarget = playerPos;
		posTarget.y = yOffset;
		checkLimits();

		// com 0 snaps the camera there. Any other com only sets the target to ease toward.
		if (com == 0)
		{
			posCurrent = posTarget;
			transform.position = posTarget;
		}
	}
	
	public void infiniteCam()
	{
		infinite = true;
	}
	
	public void setLevelEdge(float lX, float lZ, float tileSize)
	{
		// The edges are inset by the screen margins. For example, lX 40 with tileSize 2 gives 80 -
		// 10 = 70, and lZ 30 with zoomMult 1 gives -60 + 8 = -52.
		levelEdgeX = lX * tileSize - screenRangeX;
		levelEdgeZ = (lZ * -tileSize) + screenRangeZ;
	}

    public void raceWinner(Transform winnerTrans)
    {
        transTarget = winnerTrans;
        followTarget = 20;
    }
}
