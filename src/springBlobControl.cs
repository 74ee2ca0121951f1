/*
 * Runs a springy blob. When the player is within 3.1 units of its spawn point, it pushes the
 * player's rigidbody along its facing, squashes, sprays particles and plays a squish loop. When
 * the player is nearly still or the squash is deep, it gives one large launch with a sound. Each
 * FixedUpdate it also keeps a random wobble going, eases scale and rotation, scrolls its texture,
 * and steers an eye whose frame changes with closeness. All of this is skipped beyond 16 flat
 * units from the camera. playerRespawn sets or clears the player. A mobile setting halves the
 * bubbles, swaps the texture and stops the scrolling.
 */
using UnityEngine;

[System.Serializable]
public class springBlobControl : MonoBehaviour
{
	private bool playerExists;
	private GameObject player;
	private Transform blobMesh;
	private Transform blobHolder;
	private Transform eyeMesh;
	private Transform eyeHolder;
	
	private Transform springSpray;

	private Quaternion rotTarget;
	
	private Vector3 posInitial;
	
	private Vector3 scaleTarget;
	private Vector3 scaleCurrent;
	private Vector3 scaleOffset;
	
	private float pingCounter;
	private bool pinging;
	
	/// <summary>
	/// wibbleCounter swings between about 0 and 7. wibbleOut holds its direction and wibbleSpeed
	/// its rate, which relaxes toward 13.
	/// </summary>
	private float wibbleCounter;
	private float wibbleSpeed;
	private float wibbleSpeedTarget = 13;
	private bool wibbleOut = true;
	
	private float texRotSpeed;
	private float texRot;
	
	private float tOffsetY;
	
	[System.NonSerialized]
	private static float eyeY = 0.1f;
	
	private Vector3 eyePosTarget;
	
	private int eyeFrame;
	
	private Vector3 groundPos;
	
	private float bubbleMult = 1;
	
	private bool sprayOn = false;
	
	private bool wateredDown = false;
	
	private GameObject cam;
	
	public void Awake()
	{
		cam = GameObject.FindWithTag("MainCamera");
		
		wibbleSpeed = wibbleSpeedTarget;
		
		eyePosTarget = new Vector3(0,eyeY,0);
		
		rotTarget = new Quaternion(0,0,0,0);
		
		scaleTarget = new Vector3(1,1,1);
		scaleCurrent = scaleTarget;
		
		posInitial = transform.position;
		// The flattened spawn point is used for both the push distance and the look direction.
		posInitial.y = 0f;
		
		rotTarget = new Quaternion(0,0,0,0);
		
		blobHolder = transform.Find("blobMeshHolder");
		blobMesh = transform.Find("blobMeshHolder/blobMesh");
		
		springSpray = transform.Find("springSpray");
		
		eyeHolder = transform.Find("eyeHolder");
		eyeMesh = transform.Find("eyeHolder/eye");
		
		// Random starting phase from 0.5 to 9.5. A start above 7 just turns back on the first
		// tick.
		wibbleCounter = Mathf.Ceil(Random.value*90)*0.1f+0.5f;
		
		int ws = (int)Mathf.Ceil(Random.value*2);
		if (ws == 1) wibbleOut = false;
		
		// Speed from 0.05 to 0.075 per second, with a random sign below.
		texRotSpeed = (Mathf.Ceil(Random.value*50)+100)*0.0005f;
		
		int rdirec = (int)Mathf.Ceil(Random.value*2);
		if (rdirec == 1) texRotSpeed *= -1;
		
		/********** WATER DOWN **********/
		if (((mainControl)GameObject.FindWithTag("Main").GetComponent(typeof(mainControl))).isMobile == 2)
		{
			wateredDown = true;
			bubbleMult = 0.5f;
			blobMesh.renderer.material.mainTexture = ((levelControl)GameObject.FindWithTag("GameController").GetComponent(typeof(levelControl))).springBlobMobileTexture;
		}
	}
	
	public void FixedUpdate()
	{

		float camDist = Vector3.Distance(new Vector3(transform.position.x,0,transform.position.z),new Vector3(cam.transform.position.x,0,cam.transform.position.z));
		
		if (camDist < 16)
		{
	
			
			eyePosTarget = new Vector3(0,eyeY,0);
			
			int spray = 0;
			int bCount = 0;
					
			if (playerExists)
			{
				Vector3 pDiff = player.transform.position-posInitial;
				pDiff.y = 0;
				rotTarget = Quaternion.LookRotation(pDiff);
				
				// Distance is measured from the fixed spawn point, not from the blob's current
				// position.
				float dist = Vector3.Distance(player.transform.position,posInitial);
				
				float range = 3.1f;
				
				/********** SPRAY WATER IF CLOSE ENOUGH **********/
				
				if (dist < range && player.rigidbody)
				{
					if (!sprayOn)
					{
						sprayOn = true;
						((ParticleEmitter)springSpray.GetComponent(typeof(ParticleEmitter))).emit = true;
					}
				
					// distInv measures closeness: 0 at the edge of range, 3.1 at the center. For
					// example, dist 1.1 gives 2.0.
					float distInv = (dist*-1)+range;
					
					// For example, distInv 2 gives 20 bubbles, or 10 on mobile.
					bCount = (int)Mathf.Round(distInv*10*bubbleMult);
									
					float force = distInv*0.9f;
					Vector3 punch = blobHolder.transform.forward*force;
					
					player.rigidbody.AddForce(punch);
					
					// The mesh sinks back along its local z by up to about 0.93.
					float pos = distInv*-0.3f;
					Vector3 meshPos = blobMesh.transform.localPosition;
					meshPos.z = pos;
					blobMesh.transform.localPosition = meshPos;
					
					eyePosTarget -= (eyeHolder.transform.forward*(distInv*0.85f));
					
					springSpray.transform.rotation = blobHolder.transform.rotation;
					// The spray sits 1.86 minus 0.4×distInv along its forward, then drops to y -2.
					springSpray.transform.localPosition = (springSpray.transform.forward*(range*0.6f))-(springSpray.transform.forward*(distInv*0.4f));
					Vector3 sprayPos = springSpray.transform.localPosition;
					sprayPos.y = -2f;
					springSpray.transform.localPosition = sprayPos;
				
					if (!pinging)
					{
						// Squashes wide on x and shallow on z. For example, distInv 2 gives (1.8,
						// 1, 0.6).
						scaleTarget = new Vector3(1+distInv*0.4f,1,1-distInv*0.2f);
						
						float pos2 = distInv*0.55f;
						float p = distInv*0.21f+0.35f;
						
						GameObject.Find("fx_squishLoop").audio.pitch = p;
						
						((soundControl)GameObject.Find("fx_squishLoop").GetComponent(typeof(soundControl))).playLoop();
						
						// Launches when the player's squared speed is below 0.55×distInv, or when
						// z would drop under 0.58. The second case means distInv above 2.1, so the
						// player is within 1 unit.
						if (player.rigidbody.velocity.sqrMagnitude < pos2 || scaleTarget.z < 0.58f)
						{
							pinging = true;
							
							player.rigidbody.AddForce(punch*48);
							
							scaleTarget = new Vector3(1-distInv*0.15f,1,1+distInv*0.15f);
							
							// For example, distInv 2 sets wibbleSpeed to 80 and pingCounter to 14.
							// At 25 per second that blocks another launch for 0.56 s.
							wibbleSpeed = distInv*40;
							pingCounter = wibbleSpeed*0.175f;
							
							float vol = distInv-1;
							if (vol < 0.2f) vol = 0.2f;
							if (vol > 1) vol = 1;
							
							float pitch = distInv*0.3f+0.5f;
							
							audio.volume = vol;
							audio.pitch = pitch;
							
							audio.Play();
						}
					}
					
					// Spray level 0 to 3, also used as the eye frame. For example, distInv 1 gives
					// 1, and distInv 2 gives 5, capped at 3.
					spray = (int)(Mathf.Round(distInv*4)-3);
					if (spray < 0) spray = 0;
					if (spray > 3) spray = 3;
				}
				else
				{
					if (sprayOn)
					{
						sprayOn = false;
						((ParticleEmitter)springSpray.GetComponent(typeof(ParticleEmitter))).emit = false;
					}
				}
				
				if (pinging)
				{
					pingCounter -= Time.deltaTime*25;
					
					if (pingCounter <= 0)
					{
						pingCounter = 0;
						pinging = false;
						
						scaleTarget = new Vector3(1,1,1);
					}
				}
			}
			else
			{
				if (sprayOn)
				{
					sprayOn = false;
					((ParticleEmitter)springSpray.GetComponent(typeof(ParticleEmitter))).emit = false;
				}
			}
			
			if (sprayOn)
			{
				((ParticleEmitter)springSpray.GetComponent(typeof(ParticleEmitter))).minEmission = bCount;
				((ParticleEmitter)springSpray.GetComponent(typeof(ParticleEmitter))).maxEmission = bCount;
			}
			
			/********** WIBBLE AND SCALE **********/
			
			if(wibbleOut)
			{
				wibbleCounter += Time.deltaTime*wibbleSpeed;
				
				if (wibbleCounter >= 7) wibbleOut = false;
			}
			else
			{
				wibbleCounter -= Time.deltaTime*wibbleSpeed;
				
				if (wibbleCounter <= 0) wibbleOut = true;
			}
			
			// After a launch, the wobble speed relaxes back toward 13 at 1.25 per second.
			wibbleSpeed += (wibbleSpeedTarget-wibbleSpeed)*(Time.deltaTime*1.25f);
			
			// Wobble size grows with both phase and speed, so a launch makes the wobble wider as
			// well as faster.
			float wConst = wibbleCounter*(wibbleSpeed*0.001f);
			
			Vector3 scaleODT = new Vector3(wConst,0,wConst);
			scaleOffset += (scaleODT-scaleOffset)*(Time.deltaTime*(wibbleSpeed*0.5f));
			
			// The squash target is reached gradually, so jumps in scaleTarget look springy.
			scaleCurrent = Vector3.Slerp(scaleCurrent, scaleTarget, Time.deltaTime*8f);
			
			blobHolder.transform.localScale = scaleOffset+scaleCurrent;
			
			blobHolder.transform.rotation = Quaternion.Slerp(blobHolder.transform.rotation, rotTarget, Time.deltaTime*5f);
			
			/********** TEXTURE OFFSET **********/
			
			texRot += texRotSpeed*Time.deltaTime;
			// Wraps in the direction of travel, keeping texRot within 0..1.
			if (texRotSpeed > 0)
			{
				if (texRot >= 1)texRot -= 1;
			}
			else
			{
				if (texRot <= 0) texRot += 1;
			}
			
			if (!wateredDown)
			{
				// The u offset follows the blob's yaw, so a full turn shifts it by 2, plus the
				// slow drift.
				float offsetX = blobHolder.transform.localEulerAngles.y/360*2;
				offsetX += texRot;
			
				// The target goes from 0.155 at phase 0 to about 0.043 at phase 7.
				float tOffsetYTarget = 0.155f-wibbleCounter*0.016f;
				
				tOffsetY += (tOffsetYTarget-tOffsetY)*(Time.deltaTime*1.5f);
			
				Vector2 texOffset = new Vector2(offsetX,tOffsetY);
			
				blobMesh.renderer.material.SetTextureOffset("_MainTex",texOffset);
			}
			
			/********** IRIS **********/
			
			eyeHolder.transform.rotation = Quaternion.Slerp(eyeHolder.transform.rotation, rotTarget, Time.deltaTime*3.25f);

			// The eye sits one unit ahead along its facing. Closeness pulls it back by
			// 0.85×distInv.
			eyePosTarget += eyeHolder.transform.forward*1;
			
			eyePosTarget.y = eyeY;
			
			eyeHolder.transform.localPosition = Vector3.Slerp(eyeHolder.transform.localPosition, eyePosTarget, Time.deltaTime*4.5f);
			
			Vector3 eyeScale = eyeHolder.transform.localScale;
			// The eye's width follows the blob's x scale, so it stretches with the squash.
			eyeScale.x = blobHolder.transform.localScale.x*0.5f+0.5f;
			eyeHolder.transform.localScale = eyeScale;
			
			// The eye texture is redrawn only when the level changes. Frames 0 to 3 are the
			// quadrants of a 2×2 sheet.
			if (spray != eyeFrame)
			{
				eyeFrame = spray;
				drawEye();
			}
		}
	}
	
	private void drawEye()
	{
		Vector2 posOffset = Vector2.zero;
		
		if (eyeFrame == 1) posOffset.x = 0.5f;
		if (eyeFrame == 2) posOffset.y = -0.5f;
		if (eyeFrame == 3)
		{
			posOffset.x = 0.5f;
			posOffset.y = -0.5f;
		}
		
		eyeMesh.renderer.material.SetTextureOffset("_MainTex",posOffset);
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
			
			// Clearing the launch state keeps the blob from staying squashed once the player is
			// gone.
			pingCounter = 0;
			pinging = false;
			
			scaleTarget = new Vector3(1,1,1);
		}
	}
}
