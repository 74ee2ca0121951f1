/*
 * Animates an exit bubble whose swirl spins at 40 degrees per second. enterBubble gives a decaying
 * boost to scale and idle animation speed. shrink runs a timed two-phase collapse in updateShrink
 * that calls enterExit(2) on the level controller, hides the bubble through vanish and calls
 * appear(false) on the player. startPartyPoppers spawns three poppers half a second apart.
 * playerRespawn(0) must have set the player before the collapse ends.
 */
using System;
using UnityEngine;

[Serializable]
public class exitBubbleControl : MonoBehaviour
{
public GameObject vanishSprayObj;
private float extraSpeed;
private Transform animHolder;
private GameObject player;
private bool playerExists;
private bool sprayOn;
private float scaleInitial;
private float scale;
private Transform swirly;
public int id;
public bool chosen;
private int shrinking;
private float lifeCounter;
public GameObject partyPopperObj;
private float ppCounter;
private int ppTotal;

public exitBubbleControl() {
this.scaleInitial = 3.5f;
}

public virtual void Awake ()  {
this.animHolder = this.transform.Find("exitBubble");
this.swirly = this.transform.Find("swirly");
this.scale = this.scaleInitial;
}

public virtual void Update ()  {
if (this.extraSpeed > 0) {
this.extraSpeed = this.extraSpeed + (0 - this.extraSpeed) * (Time.deltaTime * 2);
// Example: vel 10 gives extraSpeed 3.5, a scale of 3.64 and an idle speed of 4.5, and both fade as
// extraSpeed decays.
float scaling = this.scale + this.extraSpeed * 0.04f;
this.transform.localScale = new Vector3(scaling, scaling, scaling);
this.animHolder.animation["idle"].speed = 1 + this.extraSpeed;
}
Vector3 NewRot = this.swirly.transform.localEulerAngles;
NewRot.z = this.swirly.transform.localEulerAngles.z + 40 * Time.deltaTime;
this.swirly.transform.localEulerAngles = NewRot;
if (this.playerExists) {
float diffX = this.transform.position.x - this.player.transform.position.x;
float diffY = this.transform.position.z - this.player.transform.position.z;
float distance = Mathf.Sqrt(diffX * diffX + diffY * diffY);
if (distance < 10) {
if (!(this.sprayOn)) this.sprayOn = true;
} else {
if (this.sprayOn) this.sprayOn = false;
}
} else {
if (this.sprayOn) this.sprayOn = false;
}
// updateShrink runs after the boost and rewrites localScale, so while shrinking its width-only
// scale wins, with y held at scaleInitial.
if (this.shrinking > 0) this.updateShrink();
if (this.ppTotal > 0) {
this.ppCounter = this.ppCounter + Time.deltaTime * 25;
// ppCounter gains 25 per second, so one popper appears every 0.5 s, and setType receives 3, then
// 2, then 1.
if (this.ppCounter >= 12.5f) {
this.ppCounter = 0;
GameObject partyPopper = UnityEngine.Object.Instantiate(this.partyPopperObj, this.transform.position, this.transform.rotation) as GameObject;
(partyPopper.GetComponent(typeof(partyPopperControl)) as partyPopperControl).setType(this.ppTotal);
this.ppTotal--;
}
}
}

private void updateShrink ()  {
// Phase 1 eases scale toward 4.2 until the counter reaches 4 (0.16 s). Phase 2 restarts the
// counter and eases scale toward zero until 12, another 0.48 s.
this.lifeCounter = this.lifeCounter + Time.deltaTime * 25;
if (this.shrinking == 1) {
float targetScale = this.scaleInitial * 1.2f;
this.scale = this.scale + (targetScale - this.scale) * (Time.deltaTime * 7);
if (this.lifeCounter >= 4) {
this.lifeCounter = 0;
(GameObject.FindWithTag("GameController").GetComponent(typeof(levelControl)) as levelControl).enterExit(2);
this.shrinking = 2;
this.swirly.audio.Play();
}
}
if (this.shrinking == 2) {
this.scale = this.scale + (0 - this.scale) * (Time.deltaTime * 3);
if (this.lifeCounter >= 12) {
this.vanish();
(this.player.GetComponent(typeof(playerControl)) as playerControl).appear(false);
this.shrinking = 0;
this.lifeCounter = 0;
}
}
this.transform.localScale = new Vector3(this.scale, this.scaleInitial, this.scale);
}

/// <summary>
/// Only hides the renderers, so the object and its scripts keep running.
/// </summary>
public virtual void vanish ()  {
GameObject vanishSpray = UnityEngine.Object.Instantiate(this.vanishSprayObj, this.transform.position, this.transform.rotation) as GameObject;
this.swirly.renderer.enabled = false;
this.transform.Find("exitBubble/MESH_exitBubble").renderer.enabled = false;
}

public virtual void shrink ()  {
this.shrinking = 1;
this.animHolder.audio.Play();
}

public virtual void enterBubble (float vel)  {
this.extraSpeed = vel * 0.35f;
this.chosen = true;
this.audio.Play();
}

public virtual void startPartyPoppers ()  {
this.ppTotal = 3;
}

public virtual void playerRespawn (int com)  {
if (com == 0) {
this.playerExists = true;
this.player = GameObject.FindWithTag("Player");
} else {
this.playerExists = false;
}
}

public virtual void Main ()  {
}



}
