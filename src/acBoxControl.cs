/*
 * Shows an award board parented to the camera. It slides in from the side, pulses its scale, and
 * adds title and description text. setType picks the award, its atlas cell, its texts and its
 * start position. Update then runs a small state machine that scales, eases and moves text, ending
 * in kill. Type 0 boards show "AWARD UNLOCKED!" and leave by themselves. Other types stop in state
 * 0 and wait for an outside kill. When a killed board finishes shrinking, it is marked dead and
 * mainControl.awardCycle(0, 0) is called.
 */
using UnityEngine;

[System.Serializable]

public class acBoxControl : MonoBehaviour {
	
	//Animation vars
	public bool dead;
	/// <summary>
	/// Besides 1 to 3, state 0 stops the timer and 5 marks a board shrinking after kill.
	/// </summary>
	private int state = 1;
	//1 = enter
	//2 = hang on
	//3 = leave
	
	private float stateCounter;
	
	private Vector3 scaleDefault;
	private float scaleTarget = 1.0f;
	private float scale;
	/// <summary>
	/// Scale units per second, in both directions.
	/// </summary>
	private float scaleSpeed = 3.5f;
	
	//Acheivement related vars
	public int type;
	private Vector3 localPosTarget;
	private Transform acIcon;
	
	//Text
	public GameObject textHolderObj;
	private int slideDir = -1;
	private string des1String = string.Empty;
	private string des2String = string.Empty;
	
	GameObject main;
	
	private GameObject t1;
	private GameObject t2;

	public virtual void  Awake () {
		scaleDefault = new Vector3(1, 1, 1);
		// The board first grows to 1.15; on leaving state 1 the target drops to 1, giving a small
		// overshoot.
		scaleTarget = 1.15f;
		acIcon = transform.Find("ac icon");
		main = GameObject.FindWithTag("Main");
	}
	
	public virtual void  Update () {
		//Animation cycles
		updateScale();
		
		//Position
		transform.localPosition = transform.localPosition + (localPosTarget - transform.localPosition) * (Time.deltaTime * 6);
		
		if ( state > 0 ) {
			// The counter runs at 25 per second: 7 is 0.28 s and 95 is 3.8 s.
			stateCounter += Time.deltaTime * 25;
			if ( state == 1 && stateCounter >= 7 ) {
				GameObject lControl = GameObject.FindWithTag("GameController");
				
				scaleTarget = 1;
				
				//If it's the first board
				if ( type == 0 ) {
					state = state + 1;
					createText("AWARD UNLOCKED!", true, 1);
				}//If it's two
				else {
					state = 0;
					int txtCount = 2;
					float gap = 0.24f;
					float textSize = 1.25f;
					float letterSize = 0.85f;
					
					// With one line there is no gap, so the text sits at the board's z plus 0.1.
					// With two lines, they sit 0.24 above and below that.
					if ( des2String == string.Empty ) {
						txtCount = 1;
						gap = 0;
					}
					
					lControl.GetComponent<menuControl>().createText(des1String, letterSize, transform.position.z + gap + 0.1f, 0, textSize, 55, "left", 0, "blue", 10);
				
					
					if ( txtCount == 2 ) lControl.GetComponent<menuControl>().createText(des2String, letterSize, transform.position.z - gap + 0.1f, 0, textSize, 55, "left", 0, "blue", 10);
					
				}
				
				
				stateCounter = 0;
			}
			
			if ( state == 2 && stateCounter >= 95 ) {
				kill(slideDir);
				
				stateCounter = 0;
			}
		}//state update
		
		updateText();
	}
	
	private void  updateScale (){
		if ( scale != scaleTarget ) {
			if ( scale < scaleTarget ) {
				scale += scaleSpeed * Time.deltaTime;
				if ( scale >= scaleTarget ) scale = scaleTarget;
			}
			
			if ( scale > scaleTarget ) {
				scale -= scaleSpeed * Time.deltaTime;
				
				if ( scale <= scaleTarget ) {
					scale = scaleTarget;
					// Only the shrink started by kill ends in this callback; the shrink from 1.15
					// to 1 happens in another state.
					if ( state == 5 ) {
						dead = true;
						GameObject.Find("MAIN").GetComponent<mainControl>().awardCycle(0, 0);
					}
					
				}
				
			}
			
			transform.localScale = scaleDefault * scale;
			
			Vector3 temp = transform.localScale;
			// Only x and z follow scale; y stays 1.
			temp.y = 1.0f;
			transform.localScale = temp;
		}
		
	}
	
	public virtual void  setType ( int id  ,   int com  ,   int s  ) {
		// type comes from com, not id. id indexes the award lists, which have 24 entries.
		type = com;
		slideDir = s;
		bool hasAward = true;
		
		//Create the correct texture
		int count = 24;
		string[] accomplishList = null;
		accomplishList = new string[count];
		accomplishList = new string[] {"WARMING UP", "TASTY", "DELICIOUS", "EXQUISITE", "SUBLIME", "CHAMPION", "HAT-OWNER", "STYLE-ICON", "MAD HATTER", "COLLECTOR", "DEVOTED", "PERFECTION", "SWIFT", "SPEEDSTER", "SUPERSONIC", "HOT ROD", "WILDFIRE", "PRIME", "SALAMEANDER", "FROG FRIEND", "CLOSE CALL", "BEE BUSTER", "RELENTLESS", "SALAMASTER"};
		
		Vector3[] posArray = null;
		posArray = new Vector3[count];
		
		acIcon.transform.position = acIcon.transform.position + posArray[id];
		
		//Overlay goal details
		if ( com == 1 ) {
			string[] desArray = null;
			desArray = new string[count];
			string[] desArray2 = null;
			desArray2 = new string[count];
			desArray = new string[] {"FINISH THE TUTORIAL.", "EAT THE 1ST PIECE OF", "EAT THE 2ND PIECE OF", "EAT THE 3RD PIECE OF", "EAT THE FINAL PIECE OF", "DEFEAT THE", "BUY A HAT.", "BUY 5 HATS.", "BUY EVERY HAT.", "SCORE 100% ON", "SCORE 100% ON", "SCORE 100% ON", "AQUIRE A GOLDEN MEDAL", "AQUIRE A GOLDEN MEDAL", "AQUIRE A GOLDEN MEDAL", "FINISH 1ST ON A RACE.", "FINISH 1ST ON", "BEAT THE GOLDEN WORM", "FINISH 1ST ON A RACE", "PASS A CHECKPOINT WHILST", "GET INSIDE AN EXIT WHILST", "DEFEAT 10 BUMBLE-CATS", "FINISH STAGE 35 IN", "AQUIRE EVERY ACHIEVEMENT."};
			desArray2 = new string[] {string.Empty, "BUBBLE CAKE.", "BUBBLE CAKE.", "BUBBLE CAKE.", "BUBBLE CAKE.", "GOLDEN WORM.", string.Empty, string.Empty, string.Empty, "5 STAGES.", "15 STAGES.", "EVERY STAGE.", "ON 5 STAGES.", "ON 15 STAGES.", "ON EVERY STAGE.", string.Empty, "ALL 4 RACES.", "ON ALL 4 RACES.", "WITHOUT HITTING THE SIDES.", "FALLING TO YOUR DOOM.", "FALLING TO YOUR DOOM.", "WHILST FRENZIED.", "UNDER 25 SECONDS.", string.Empty};

			//Turn off
			if ( GameObject.FindWithTag("Main").GetComponent<mainControl>().awards[id] == 0 ) {
				transform.Find("ac box").renderer.material.SetColor("_EmisColor", new Color(1, 0.25f, 0.25f, 1));
				acIcon.renderer.material.SetColor("_EmisColor", new Color(0, 0, 0, 1));
				
				hasAward = false;
			}

			des1String = desArray[id];
			des2String = desArray2[id];
			
			//check specials
			if ( id == 5 && main.GetComponent<mainControl>().progress < 3 ) {
				des1String = "?????";
				des2String = string.Empty;
			}
			if ( id == 21 && main.GetComponent<mainControl>().levelsUnlocked < 10 ) {
				des1String = "?????";
				des2String = string.Empty;
			}
			if ( id == 22 && main.GetComponent<mainControl>().progress < 2 ) {
				des1String = "?????";
				des2String = string.Empty;
			}

		}
		else audio.Play();
		
		
		int shiftCountY = 6;		
		int shiftCountX = 4;

		Vector2 shiftMult;
		shiftMult = new Vector2();
		shiftMult.x = 1.0f / shiftCountY;
		shiftMult.y = 1.0f / shiftCountX;
		
		Vector2 renderOffset;
		renderOffset = new Vector2();
		// The icon atlas has 6 columns and 4 rows. Example: id 8 gives x = 2/6 ≈ 0.333 and y =
		// -1*0.25 - 0.25 = -0.5.
		renderOffset.x = (id % shiftCountY) * shiftMult.x;
		renderOffset.y = ((id / shiftCountY) * -shiftMult.y) - shiftMult.y;

		acIcon.renderer.material.SetTextureOffset("_MainTex", renderOffset);
		
		createText(accomplishList[id], hasAward, 0);
		
		//Set position to be generated
		Transform par = transform;
		// The board keeps its world position when re-parented. The target is then 2.73 left of
		// that, and the board starts 8 units to the side opposite slideDir.
		par.parent = GameObject.FindWithTag("MainCamera").transform;
		localPosTarget = transform.localPosition;
		localPosTarget.x = localPosTarget.x - 2.73f;
		
		Vector3 posModX = transform.localPosition;
		posModX.x = transform.localPosition.x + (slideDir * -8);
		transform.localPosition = posModX;

		updateScale();
	}
	
	//Actual text
	private void  createText ( string tStr ,   bool hasAward  ,   int com  ) {
		GameObject tHolderObj = (GameObject)Instantiate(textHolderObj, transform.position, new Quaternion(0, 0, 0, 0));
		string tColour = "special";
		if ( hasAward == false ) tColour = "red";
		// com 0 places the award title left-aligned; otherwise the green centred banner is placed
		// higher and further right.
		if ( com == 0 ) tHolderObj.GetComponent<textHolderControl>().setText(tStr, transform.position.x + 1.5f, transform.position.z + 0.1f, 0, 1.9f, 20, "left", 0, tColour, 0);
		else tHolderObj.GetComponent<textHolderControl>().setText(tStr, transform.position.x + 3.1f, transform.position.z + 1.25f, 0, 1.75f, 20, "middle", 0, "green", 0);
		
		// Cleared so the copy does not inherit the prefab's tag.
		tHolderObj.tag = "Untagged";
		if ( com == 0 ) t1 = tHolderObj;
		else t2 = tHolderObj;
	}
	
	private void  updateText (){
		// Text follows the board every frame, 3 units lower on y.
		if ( t1 ) t1.transform.position = transform.position + new Vector3(1.5f, -3.0f, 0.1f);
		if ( t2 ) t2.transform.position = transform.position + new Vector3(3.1f, -3.0f, 1.25f);
	}
	
	public virtual void  kill ( int newSlide  ) {
		scaleTarget = 0;
		state = 5;
		
		//Kill text
		if ( t1 ) t1.GetComponent<textHolderControl>().kill();
		if ( t2 ) t2.GetComponent<textHolderControl>().kill();

		// The board slides 6 units per newSlide while it shrinks.
		localPosTarget.x = localPosTarget.x + (newSlide * 6);
	}
	
	public virtual void  removeText (){
		// Destroys the text at once, unlike kill, which lets textHolderControl handle it.
		if ( t1 )Destroy(t1);
		if ( t2 )Destroy(t2);
	}
}
