/*
 * Runs a timed cutscene in one of two versions, chosen by the main object's initialScene flag. In
 * the first, the boss speaks, yells and blows the player away, then the game returns to the title.
 * In the second, the boss gives up and the game moves to scene 10. Awake sets up the player,
 * records the cutscene as viewed and spawns a menu game. Start builds the level and finds the boss
 * object "god". Update then moves through numbered steps as its timer passes each step's
 * threshold. finishEarly skips straight to the exit. Every timer advances at 25 units per second.
 */
using UnityEngine;

[System.Serializable]
public class cutSceneControl : MonoBehaviour
{
	GameObject main;
	GameObject player;
	
	GameObject cam;
	
	GameObject god;
	
	
	// Decide which version of the cutscene the player sees.	
	bool initialScene = true;
	
	bool windOn = false;
	
	
	/// <summary>
	/// Index of the current step. Each Update block matches one value and increments it, so steps
	/// run strictly in order. Values past the last step, or 100 from finishEarly, match no block,
	/// so the sequence stops.
	/// </summary>
	int state = 0;
	
	/// <summary>
	/// Ticks since the last step, at 25 per second, so a threshold of 50 is two seconds.
	/// </summary>
	float stateCounter = 0;
	
	
	public GameObject menuGameObj;
	GameObject menuGame;
	/// <summary>
	/// Countdown to reviving the menu game. It stays 0 on a first viewing and is set to 15 (0.6 s)
	/// only when this cutscene was already seen.
	/// </summary>
	float menuCD = 0;
	
	/// <summary>
	/// One second (25 ticks) before the virtual stick may start.
	/// </summary>
	float vsCD = 25;
	
	public GameObject screenCoverObj;
	
	void Awake()
	{
		// Find player and cam.
		main = GameObject.FindWithTag("Main");
		// The scene type is written to main before anything else reads it.
		main.GetComponent<mainControl>().sceneType = 10;
		
		initialScene = main.GetComponent<mainControl>().initialScene;
		
		player = GameObject.FindWithTag("Player");
		player.GetComponent<playerControl>().setType(0, 0);
		// Enable look control.
		player.GetComponent<LookAtMouse>().controlActive = true;
		
		cam = GameObject.FindWithTag("MainCamera");

		
		// initialScene picks the version. Each branch plays its own music track and unlocks its
		// own entry in cutSceneViewed.
		if(initialScene)
		{
			main.GetComponent<mainControl>().fade(true);
			
			// Play music.
			main.GetComponent<musicControl>().playMusic(9);
			
			// Unlock achievement +
			if(main.GetComponent<mainControl>().cutSceneViewed[3] == 0)
			{
				// Unlock scene.
				main.GetComponent<mainControl>().cutSceneViewed[3] = 1;
				// Save.
				main.GetComponent<mainControl>().saveData();
			}
			else
			{
				// On a repeat viewing this makes Update revive the menu game after 0.6 s.
				menuCD = 15;
			}
			// Achievement -
		}
		
		// Final Scene
		else
		{
			// The final version places the player at a fixed point and flashes the screen white.
			player.transform.position = new Vector3(107.4f, 0, -9.52f);
			
			screenFlash();
			
			main.GetComponent<mainControl>().gameComplete();
			// Play music.
			main.GetComponent<musicControl>().playMusic(10);
			
			// Unlock achievement +
			if(main.GetComponent<mainControl>().cutSceneViewed[4] == 0)
			{
				// Unlock scene.
				main.GetComponent<mainControl>().cutSceneViewed[4] = 1;
				// Save.
				main.GetComponent<mainControl>().saveData();
			}
			else
			{
				menuCD = 15;
			}
			// Achievement -
		}
		
		// Title menu.
		Vector3 tempMSpawnPos;
		
		tempMSpawnPos = new Vector3(0, 14, 0);
		
		// The menu game is kept in menuGame so later steps can revive or kill it.
		menuGame = (GameObject)Instantiate(menuGameObj, tempMSpawnPos, transform.rotation);
		
		// Pass menu type.
		menuGame.GetComponent<menuGameControl>().setType(2);
	}
	
	// Use this for initialization
	void Start ()
	{
		
		// Set up scene.
		GetComponent<levelSetup>().generateLevel(36,4,0);
		
		// Cam starts following boss.
		cam.GetComponent<camControl>().followTarget = 13;
		
		
		// Looked up only after generateLevel has run. Most later steps read its position.
		god = GameObject.Find("god");
		
		
		// The boss is told which version is playing.
		god.GetComponent<finalBossControl>().setType(initialScene);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Enable virtual stick.
		if(vsCD > 0)
		{
			// Counts 25 down to 0 over one second. Clamping to 0 makes this block run once.
			vsCD -= Time.deltaTime * 25;
			if(vsCD <= 0)
			{
				vsCD = 0;
				
				int controlTemp = main.GetComponent<mainControl>().controlType;
				if(controlTemp == 1)
				{
					GetComponent<virtualStickHandler>().startUp();
				}
			}
		}
		
		
		// Revive menu game.
		if(menuCD > 0)
		{
			// Counts 15 down to 0 in 0.6 s, so revive is called once.
			menuCD -= Time.deltaTime * 25;
			if(menuCD <= 0)
			{
				menuCD = 0;
				menuGame.GetComponent<menuGameControl>().revive();
			}
		}
		
		
		// Blow player the opposite way.
		if(windOn)
		{
			// Wind is switched on at step 8. From then on the same push along negative x is
			// applied every frame.
			player.GetComponent<playerControl>().blow(new Vector3(-185, 0, 0));	
		}
		

	
		// Increment scene timer.
		stateCounter += Time.deltaTime * 25;
		
		// After a step fires, the counter resets to 0 and every next threshold is above 0, so at
		// most one step fires per frame.
		if(initialScene)
		{
			///////////////////////
			//		 Initial
			///////////////////////
			
			// --
			if(state == 0 && stateCounter >= 50)
			{
				// The boss lines use speech setting 1 (low pitch). The pink lines use setting 0.
				playSpeech(1);
				
				// The three yellow lines stack at decreasing heights above the boss (4.3, 3.4,
				// 2.5) and arrive 10 ticks (0.4 s) apart to form one sentence.
				GetComponent<textHandler>().createText("YOU! DID YOU", god.transform.position.x,  god.transform.position.z + 4.3f, 0, 2.25f, 10, "middle", 110, "yellow", 0);
			
				// Give player control.
				player.GetComponent<playerControl>().gainControl();
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 1 && stateCounter >= 10)
			{
				GetComponent<textHandler>().createText("EAT ALL OF MY", god.transform.position.x,  god.transform.position.z + 3.4f, 0, 2.25f, 10, "middle", 105, "yellow", 0);
			
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 2 && stateCounter >= 10)
			{
				GetComponent<textHandler>().createText("BUBBLE CAKE?!", god.transform.position.x,  god.transform.position.z + 2.5f, 0, 2.25f, 10, "middle", 100, "yellow", 0);
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 3 && stateCounter >= 95)
			{
				playSpeech(0);
				
				GetComponent<textHandler>().createText("MMMM YES!", 0, 0, 0, 2.1f, 10, "middle", 30, "pink", 7);
			
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 4 && stateCounter >= 30)
			{
				playSpeech(0);
				
				GetComponent<textHandler>().createText("MAKE ME MORE!", 0, 0, 0, 2.1f, 10, "middle", 60, "pink", 7);
				
				
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 5 && stateCounter >= 55)
			{
				playSpeech(1);
				
				GetComponent<textHandler>().createText("WHY YOU", god.transform.position.x,  god.transform.position.z + 3.9f, 0, 2.25f, 10, "middle", 90, "yellow", 0);
			
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 6 && stateCounter >= 4)
			{
				GetComponent<textHandler>().createText("GREEDY LITTLE...!!", god.transform.position.x,  god.transform.position.z + 3f, 0, 2.25f, 10, "middle", 85, "yellow", 0);
			
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 7 && stateCounter >= 15)
			{
				// Yell.
				god.GetComponent<finalBossControl>().playEvent(0);

				
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 8 && stateCounter >= 15)
			{
				// Blow.
				god.GetComponent<finalBossControl>().playEvent(1);
				
				// Blow player.
				windOn = true;
				
				
				// Player sad.
				GameObject.FindWithTag("Player").GetComponent<playerControl>().changeFace(2);
				// This locks the sad face so nothing changes it afterwards.
				GameObject.FindWithTag("Player").GetComponent<playerControl>().canChangeFace = false;
				
				
				// Remove the player's collider.
				Destroy(player.collider);
				
				
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 9 && stateCounter >= 27)
			{
				// Hide menu game.
				if(menuGame != null)
				{
					// The menu game may already be gone, hence the null check.
					menuGame.GetComponent<menuGameControl>().kill();
				}
				
				
				// Turn off bubbletrail.
				GameObject.Find("bubbleTrail2").GetComponent<swimSound>().isOn = false;
				
				
				// End cutscene.
				stateCounter = 0;
				state ++;
				
				// Input through the virtual stick ends before the fade-out.
				GetComponent<virtualStickHandler>().kill();
			}
			// --
			if(state == 10 && stateCounter >= 12)
			{
				// Exit to scene 0 with levelCurrent set to 36, the same level number passed to
				// generateLevel. The state moves to 11, which matches no step.
				main.GetComponent<mainControl>().fade(false);
				
				// Go to title.
				main.GetComponent<mainControl>().gotoScene = 0;
				main.GetComponent<mainControl>().levelCurrent = 36;
				
				
				// -
				stateCounter = 0;
				state ++;
			}
			
			
			// End of intro
			
			
		}
		
		
		///////
		// Second Version.
		///////
		else
		{
			// --
			if(state == 0 && stateCounter >= 35)
			{
				playSpeech(1);
				
				// The second version gives control and unlocks award 5 on its first line.
				GetComponent<textHandler>().createText("URH!", god.transform.position.x,  god.transform.position.z + 1.5f, 0, 4, 10, "middle", 40, "yellow", 0);
			
				// Give player control.
				player.GetComponent<playerControl>().gainControl();
			
				// -
				stateCounter = 0;
				state ++;
				
				
				// Unlock achievement.
				main.GetComponent<mainControl>().unlockAward(5);
			}
			// --
			if(state == 1 && stateCounter >= 40)
			{
				playSpeech(1);
				
				GetComponent<textHandler>().createText("ENOUGH! I QUIT!!", god.transform.position.x,  god.transform.position.z + 1.5f, 0, 2.25f, 10, "middle", 50, "yellow", 0);
			
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 2 && stateCounter >= 60)
			{
				playSpeech(1);
				
				GetComponent<textHandler>().createText("I'M NEVER MAKING!", god.transform.position.x,  god.transform.position.z + 2.9f, 0, 2.25f, 10, "middle", 110, "yellow", 0);
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 3 && stateCounter >= 10)
			{
				GetComponent<textHandler>().createText("CAKES FOR YOU GREEDY", god.transform.position.x,  god.transform.position.z + 2f, 0, 2.25f, 10, "middle", 105, "yellow", 0);
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 4 && stateCounter >= 10)
			{
				GetComponent<textHandler>().createText("MORTALS AGAIN!!", god.transform.position.x,  god.transform.position.z + 1.1f, 0, 2.25f, 10, "middle", 100, "yellow", 0);
			
			
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 5 && stateCounter >= 103)
			{
				playSpeech(0);
				
				
				// The pink line is drawn at the origin, not above the boss.
				GetComponent<textHandler>().createText("BOOOOOOO!!", 0, 0, 0, 2.45f, 10, "middle", 80, "pink", 7);
			
				// Player sad.
				GameObject.FindWithTag("Player").GetComponent<playerControl>().changeFace(6);
				// Face 6 is locked the same way as face 2 in the first version.
				GameObject.FindWithTag("Player").GetComponent<playerControl>().canChangeFace = false;
				
				
				// -
				stateCounter = 0;
				state ++;
			}
			// --
			if(state == 6 && stateCounter >= 62)
			{
				// Turn off bubbletrail.
				GameObject.Find("bubbleTrail2").GetComponent<swimSound>().isOn = false;
				
				
				// End cutscene.
				stateCounter = 0;
				state ++;
				
				// Hide menu game.
				if(menuGame != null)
				{
					menuGame.GetComponent<menuGameControl>().kill();
				}
				// Input through the virtual stick ends before the fade at step 7.
				GetComponent<virtualStickHandler>().kill();
			}
			// --
			if(state == 7 && stateCounter >= 20)
			{
				// Exit to scene 10. Unlike the first version, levelCurrent is left as it is.
				main.GetComponent<mainControl>().fade(false);
				
				// Go to cake room.
				main.GetComponent<mainControl>().gotoScene = 10;
				
				// -
				stateCounter = 0;
				state ++;
			}
			
			
			// End of intro
		}
		
		
	}
	
	public void finishEarly()
	{
		stateCounter = 0;
		// 100 is past every step, so Update's sequence stops. The timers and any active wind keep
		// running.
		state = 100;
		
		
		// Turn off bubbletrail.
		GameObject.Find("bubbleTrail2").GetComponent<swimSound>().isOn = false;
		
		GetComponent<virtualStickHandler>().kill();
		
		
		// Play with first living room.
		if(initialScene)
		{
			// These are the same exits as the last step of each version, taken immediately.
			main.GetComponent<mainControl>().gotoScene = 0;
			main.GetComponent<mainControl>().levelCurrent = 36;
		}
		else
		{
			main.GetComponent<mainControl>().gotoScene = 10;
		}
		
		main.GetComponent<mainControl>().fade(false);
	}
	
	
	public void screenFlash()
	{
		// A white cover is spawned at the camera's position.
		GameObject screenTemp = (GameObject)Instantiate(screenCoverObj, cam.transform.position, transform.rotation);
		
		screenTemp.GetComponent<screenCoverControl>().setType("white", 1, 1, true);
	}
	
	/// <summary>
	/// Only com 1 does anything: it kills every object tagged "screenCover". Other values loop
	/// without effect.
	/// </summary>
	public void screenCoverCycle(int com)
	{
		GameObject[] screenCovers;
		screenCovers = GameObject.FindGameObjectsWithTag("screenCover");
		foreach(GameObject g in screenCovers)
		{
			if(com == 1)
			{
				g.GetComponent<screenCoverControl>().kill();
			}
		}
	}
	
	/// <summary>
	/// Defaults are pitch 1.5 and volume 1. com 0 lowers volume to 0.75. com 1 lowers pitch to
	/// 0.55. com 2 gives pitch 0.8 and volume 0.875. Any other value keeps the defaults.
	/// </summary>
	public void playSpeech(int com)
	{
		float pitch = 1.5f;
		float volume = 1f;
		
		if(com == 0)
		{
			volume = 0.75f;
		}
		if(com == 1)
		{
			pitch = 0.55f;
		}
		if(com == 2)
		{
			pitch = 0.8f;
			volume = 0.875f;
		}
		
		GameObject.Find("fx_speech").audio.volume = volume;
		GameObject.Find("fx_speech").audio.pitch = pitch;
	
		GameObject.Find("fx_speech").audio.Play();
	}
}
