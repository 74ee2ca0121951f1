using UnityEngine;

[System.Serializable]
public class freezeControl : MonoBehaviour {

	public bool frozen; // check if the game is in freezing state
	private float freezeDelay;	// the delay to freeze, for when placing the thingy and hitting an enemy simultaneously
	private int freezeLimit;	// limit to freeze
	private int freezeCounter;	// counter to freeze

	// Update is called once per frame
	public virtual void Update () {
	
		if(freezeDelay > 0)
		{
			// freezeDelay falls 10 per second, so fDelay 5 freezes after half a second.
			freezeDelay -= Time.deltaTime*10;
			if(freezeDelay <= 0)
			{
				freezeDelay = 0;
				frozen = true;
				Time.timeScale = 0;	//===freeze!!
			}
		}
	
		if(frozen == true)
		{
			// This counts frames, not time, because deltaTime is 0 while timeScale is 0, and
			// Update keeps running.
			freezeCounter ++;
			if(freezeCounter >= freezeLimit)
			{
				freezeCounter = 0;
				frozen = false;
				Time.timeScale = 1;	//====unfreeze!!	
			}
		}
	
	}
	
	
	public virtual void setFreeze(int fLimit, int fDelay)
	{
		// set the freeze time before start
		freezeDelay = fDelay;	// delay
		freezeLimit = fLimit;
		freezeCounter = 0;
		
		// A zero delay freezes at once.
		if(freezeDelay == 0)
		{
			Time.timeScale = 0;	//===freeze!!
			frozen = true;
		}
		else
		{
			Time.timeScale = 1;	//==unfreeze too
			frozen = false;
		}
	}
	public virtual void Main(){}
}
