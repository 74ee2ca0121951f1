/*
 * Plays the ending credits as a timed state machine driven by a counter that rises 25 per second.
 * Awake scales the camera, starts the music, builds the water scenery, spawns a menu mini-game and
 * records that this ending has been seen, and Start builds the level and resets the trees. Update
 * steps through states 1 to 9, showing text picked by the ending value, then holds in state 10
 * until splash() moves it on. From state 11 the logo grows and the music fades, a black fade-out
 * is emitted, and the level select scene loads. finishEarly jumps straight to that last step.
 */
using UnityEngine;

[System.Serializable]
public class creditsControl : MonoBehaviour {
	
	/// <summary>
	/// Rises 25 per second and is reset to 0 at each state change, so every threshold in Update is
	/// a delay in these ticks from the previous step; 45 ticks is 1.8 seconds.
	/// </summary>
	private float stateCounter;
	/// <summary>
	/// Update advances 1 to 9 and 11 to 13 by itself; 10 has no branch and holds until splash() or
	/// finishEarly() sets another state.
	/// </summary>
	public int state = 1;

	private GameObject cam;
	public GameObject waterObj;
	public GameObject waterSheetObj;
	public GameObject waterBlockObj;
	public GameObject bubblesFullObj;

	private GameObject player;

	private GameObject main;

	private GameObject oddityLogo;
	/// <summary>
	/// Used twice: its first value (15, 0, 1) becomes the logo's starting scale in state 11, and is
	/// then replaced by the size the logo eases toward.
	/// </summary>
	private Vector3 logoScaleTarget;

	/// <summary>
	/// Values 0, 1 and 2 each pick a different line of text in states 1 to 7, and the value also
	/// indexes cutSceneViewed.
	/// </summary>
	private int trueEnding;

	public GameObject menuGameObj;
	private GameObject menuGame;

	/// <summary>
	/// Ticks left before the mini-game is revived; zero means no revive is pending.
	/// </summary>
	private float menuCD;
	
	public virtual void  Awake (){
		cam = GameObject.FindWithTag("MainCamera");
		main = GameObject.FindWithTag("Main");
		float zoom = main.GetComponent<mainControl>().zoomMult;
		cam.camera.orthographicSize = cam.camera.orthographicSize * zoom;

		main.GetComponent<mainControl>().sceneType = 10;
		
		main.GetComponent<mainControl>().fade(true);
		
		main.GetComponent<musicControl>().playMusic(10);
		
		trueEnding = main.GetComponent<mainControl>().trueEnding;
		
		// The player must be found before generateWater, which writes the player's waterLevel.
		player = GameObject.FindWithTag("Player");
		
		generateWater();
		
		logoScaleTarget = new Vector3(15, 0, 1);
		
		oddityLogo = GameObject.Find("oddityLogo");
		
		Vector3 pos = new Vector3(0, 14, 0);
		
		menuGame = (GameObject) Instantiate(menuGameObj, pos, transform.rotation);
		menuGame.GetComponent<menuGameControl>().setType(1);
		
		// A first viewing of this ending marks it as seen and saves at once; on a repeat viewing
		// menuCD is set to 15, so Update revives the mini-game after 0.6 seconds.
		if(main.GetComponent<mainControl>().cutSceneViewed[trueEnding] == 0){
			main.GetComponent<mainControl>().cutSceneViewed[trueEnding] = 1;
			main.GetComponent<mainControl>().saveData();
		}
		else menuCD = 15;
	}
	
	public virtual void  Start (){
		// Builds level 39, then removes levelSetup so it cannot build again before the trees are
		// reset.
		GetComponent<levelSetup>().generateLevel(39, 1, 0);
		Destroy(GetComponent<levelSetup>());
		
		treeCycle(0);
	}
	
	public virtual void  Update (){
		
		if(menuCD > 0){
			// Clamped to 0 when it runs out, so revive is called only once.
			menuCD -= Time.deltaTime * 25;
			if(menuCD <= 0){
				menuCD = 0;
				menuGame.GetComponent<menuGameControl>().revive();
			}
		}
		
		stateCounter += Time.deltaTime * 25;
		
		// States 1 to 7 show the text in groups: a group's first line waits 45 or 170 ticks so the
		// last group can be read, and each following line of the group waits only 10.
		if(state == 1 && stateCounter >= 45){
			if(trueEnding == 2) GetComponent<textHandler>().createText("SALA DEFEATED THE", 0.5f, 0.52f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
			if(trueEnding == 1) GetComponent<textHandler>().createText("SALA HAS EATEN THE", 0.5f, 0.52f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
			if(trueEnding == 0) GetComponent<textHandler>().createText("SALA HAS EATEN MOST", 0.5f, 0.52f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 2 && stateCounter >= 10){
			if(trueEnding == 2) GetComponent<textHandler>().createText("GOLDEN WORM!", 0.5f, 0.6f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
			if(trueEnding == 1) GetComponent<textHandler>().createText("WHOLE BUBBLE CAKE!", 0.5f, 0.6f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
			if(trueEnding == 0) GetComponent<textHandler>().createText("OF THE BUBBLE CAKE...", 0.5f, 0.6f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 3 && stateCounter >= 170){
			if(trueEnding == 2) GetComponent<textHandler>().createText("BUT NOW THERE IS NO", 0.5f, 0.5f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
			if(trueEnding == 1) GetComponent<textHandler>().createText("BUT WHERE CAN", 0.5f, 0.5f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
			if(trueEnding == 0) GetComponent<textHandler>().createText("BUT WHERE CAN HE", 0.5f, 0.5f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 4 && stateCounter >= 10){
			if(trueEnding == 2) GetComponent<textHandler>().createText("MORE CAKE IN THE WORLD.", 0.5f, 0.58f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
			if(trueEnding == 1) GetComponent<textHandler>().createText("HE FIND MORE?", 0.5f, 0.58f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
			if(trueEnding == 0) GetComponent<textHandler>().createText("FIND THE LAST PIECE?", 0.5f, 0.58f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 5 && stateCounter >= 170){
			if(trueEnding == 2) GetComponent<textHandler>().createText("PERHAPS SALA WILL", 0.5f, 0.61f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
			if(trueEnding == 1) GetComponent<textHandler>().createText("PERHAPS FINDING THE LAST", 0.5f, 0.61f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
			if(trueEnding == 0) GetComponent<textHandler>().createText("PERHAPS THE ANSWER", 0.5f, 0.61f, 1, 2.5f, 20, "middle", 125, "yellow", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 6 && stateCounter >= 10){
			if(trueEnding == 2) GetComponent<textHandler>().createText("HAVE TO STOP", 0.5f, 0.69f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
			if(trueEnding == 1) GetComponent<textHandler>().createText("GOLDEN COINS WILL LEAD", 0.5f, 0.69f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
			if(trueEnding == 0) GetComponent<textHandler>().createText("LIES WITHIN THE", 0.5f, 0.69f, 1, 2.5f, 20, "middle", 120, "yellow", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 7 && stateCounter >= 10){
			if(trueEnding == 2) GetComponent<textHandler>().createText("BEING SO GREEDY.", 0.5f, 0.77f, 1, 2.5f, 20, "middle", 115, "yellow", 0);
			if(trueEnding == 1) GetComponent<textHandler>().createText("SALA TO EVEN MORE CAKE!", 0.5f, 0.77f, 1, 2.5f, 20, "middle", 115, "yellow", 0);
			// In ending 0 this last line uses slightly different placement and size values and the
			// "special" style instead of yellow.
			if(trueEnding == 0) GetComponent<textHandler>().createText("GOLDEN COINS.", 0.5f, 0.78f, 1, 3.1f, 20, "middle", 115, "special", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 8 && stateCounter >= 160){
			GetComponent<textHandler>().createText("PROGRAMMING, GRAPHICS AND SOUND BY", 0.5f, 0.6f, 1, 1.7f, 40, "middle", 135, "green", 0);
						stateCounter = 0;
			state ++;
		}
		if(state == 9 && stateCounter >= 10){
			GetComponent<textHandler>().createText("ROBIN HALE", 0.5f, 0.68f, 1, 2.45f, 20, "middle", 135, "blue", 0);
						stateCounter = 0;
			// Nothing below handles state 10, so the sequence stops here until splash() sets 11.
			state = 10;
		}
		if(state == 11 && stateCounter >= 10){
			// The mini-game may already be destroyed, so it is checked before kill.
			if(menuGame) menuGame.GetComponent<menuGameControl>().kill();
			
			// Shows the logo at the first target (15, 0, 1), then sets the target to (20, 10, 1)
			// so the easing at the end of Update expands it, mostly in height.
			oddityLogo.transform.localScale = logoScaleTarget;
			oddityLogo.renderer.enabled = true;
			logoScaleTarget = new Vector3(20, 10, 1);
			
			stateCounter = 0;
			state ++;
			
			main.GetComponent<musicControl>().setFadeRate(2);
			main.GetComponent<musicControl>().fadeOutMusic();
		}
		if(state == 12 && stateCounter >= 110){
			GameObject.Find("blackFadeOut").GetComponent<ParticleEmitter>().emit = true;
			stateCounter = 0;
			state ++;
		}
		// Loads the level select 121 ticks (about 4.8 seconds) after the fade-out starts; moving
		// to 14 keeps this branch from running again.
		if(state == 13 && stateCounter >= 121){
			
			Application.LoadLevel("level select");
			stateCounter = 0;
			state ++;
		}
		
		if(state >= 11){
			// Each frame closes 4.25 × deltaTime of the gap to the target; at 50 frames per second
			// that is 8.5% of the remaining gap per frame.
			oddityLogo.transform.localScale = oddityLogo.transform.localScale + (logoScaleTarget-oddityLogo.transform.localScale) * (Time.deltaTime * 4.25f);
		}
	}
	
	/// <summary>
	/// Halves the fade-out particles' energy range before starting them, fades the music at rate 6,
	/// and enters state 13 with the counter already at 60, so the level select loads after 61 more
	/// ticks (about 2.4 seconds) instead of 121.
	/// </summary>
	public virtual void  finishEarly (){
		GameObject.Find("blackFadeOut").GetComponent<ParticleEmitter>().maxEnergy = GameObject.Find("blackFadeOut").GetComponent<ParticleEmitter>().maxEnergy * 0.5f;
		GameObject.Find("blackFadeOut").GetComponent<ParticleEmitter>().minEnergy = GameObject.Find("blackFadeOut").GetComponent<ParticleEmitter>().minEnergy * 0.5f;
		GameObject.Find("blackFadeOut").GetComponent<ParticleEmitter>().emit = true;
		
		main.GetComponent<musicControl>().setFadeRate(6);
		main.GetComponent<musicControl>().fadeOutMusic();

		state = 13;
		stateCounter = 60;
	}
	
	public virtual void  splash (){
		GetComponent<textHandler>().createText("DEVELOPED BY", 0.5f, 0.38f, 1, 3, 20, "middle", 0, "blue", 0);
		// Leaves the hold in state 10; 10 ticks later Update shows the logo.
		state = 11;
		stateCounter = 0;
		
		GameObject.Find("OBJ_sun").GetComponent<sunControl>().startBeams();
	}
	
	/// <summary>
	/// Only 0 and 1 are forwarded to each tree's playerRespawn; any other value does nothing.
	/// </summary>
	public virtual void  treeCycle ( int com  ){
		GameObject[] trees = null;
		trees = GameObject.FindGameObjectsWithTag("tree");
		
		foreach(GameObject t in trees){
			if(com == 0 || com == 1) t.GetComponent<treeControl>().playerRespawn(com);
		}
	}
	
	/// <summary>
	/// Clicks go to the mini-game only while it still exists.
	/// </summary>
	public virtual void  skipSceneClicked ( Vector3 clickPoint  ){		
		if(menuGame) menuGame.GetComponent<menuGameControl>().clicked(clickPoint);
	}
	
	/// <summary>
	/// Lays 14 water pieces along x, 2.5 apart and centred on x = 109: piece 0 lands at 91.5 and
	/// piece 13 at 124, all at y 5 and z -21.05.
	/// </summary>
	private void  generateWater (){
		float resMult = 2.5f;
		int sheetPieces = 14;
		float spacing = 10;
		float width = sheetPieces * resMult;
		float halfWidth = width * 0.5f;
		
		Quaternion q = new Quaternion(0, 0, 0, 0);
		
		Vector3 pos = new Vector3(109 , 0, -11.05f);
		Vector3 posLocal = new Vector3();
		
		for(int i=0;i<sheetPieces;i ++){
			posLocal = pos;
			posLocal.z -= spacing;
			
			posLocal.y = 5;
			posLocal.x += (resMult * i - halfWidth);
			
			GameObject s = (GameObject) Instantiate(waterObj, posLocal, q);
			s.GetComponent<lavaControl>().seaChange();
		}
		
		Vector3 bubblePos = pos;
		// Bubbles go 21.95 behind the base z, at -33; they are created at y 3 and then moved to y
		// -1.5.
		bubblePos.z -= spacing + 11.95f;
		bubblePos.y = 3;
		
		// posLocal still holds the last piece's position, and its z of -21.05 is shared by every
		// piece, so the water level becomes -19.85.
		player.GetComponent<axoCreditsControl>().waterLevel = posLocal.z + 1.2f;
		
		GameObject bubbles = (GameObject) Instantiate(bubblesFullObj, bubblePos, q);
		Vector3 bubblesPosNew = bubbles.transform.position;
		bubblesPosNew.y = -1.5f;
		bubbles.transform.position = bubblesPosNew;
		
		Vector3 blockPos;
		blockPos = pos;
		// The block lies 34.75 behind the base z, at -45.8 and y -3, and is then turned 270
		// degrees about x and stretched to 95 by 130.
		blockPos.z -= spacing + 24.75f;
		blockPos.y = -3;
		GameObject block = (GameObject) Instantiate(waterBlockObj, blockPos, q);
		
		block.transform.localEulerAngles = new Vector3(270, 0, 0);
		block.transform.localScale = new Vector3(95, 130, 1);
	}
	
	public virtual void Main() {}
}
