/*
 * Runs a charging dragon hazard as a state machine in stateCurrent: 0 asleep, 1 waking while a
 * scream is spelled out letter by letter, 2 charging along x while easing z toward the player, 3
 * crashed and sliding with a second scream, and 4 exploded and hidden. Awake caches the bones and
 * sets the clip speeds. After that, setType must fix the direction and the start pose that
 * playerRespawn restores, and setCrashPoint the x where the charge ends. awaken starts the
 * sequence, and Update advances it using stateCounter, which gains 25 per second. The deadly flags
 * on the three bones are raised only while charging.
 */
using System;
using UnityEngine;

[Serializable]
public class dragonControl : MonoBehaviour
{
public GameObject textHolderObj;
public GameObject crashSpray;
public GameObject explodeSpray;
public GameObject minorImpactSpray;
public GameObject deadBeeObj;
private Transform animHolder;
private Transform meshHolder;
private Transform boneHead;
private Transform boneJaw;
private Transform boneMain;
public int stateCurrent;
private float stateCounter;
public int id;
private Vector3 moveDir;
private float moveSpeed;
public Vector3 speed;
private Vector3 speedTarget;
private Vector3 rotCurrent;
private Vector3 rotTarget;
private Vector3 rotInitial;
private Vector3 pos;
private Vector3 posInitial;
private int eyeCurrent;
private bool playerExists;
private GameObject player;
private float fallSpeed;
private float zInitial;
private float zTarget;
private float zRecord;
public int dragonCurrent;
private float tileSize;
private int type;
private GameObject lControl;
private string[] screamArray;
private string[] screamArray2;
private float screamCounter;
private int screamCurrent;
private Vector3 crashPoint;
public bool isLimbo;

public dragonControl() {
moveSpeed = 5.55f;
tileSize = 1.45f;
}

public virtual void Awake ()  {
this.lControl = GameObject.FindWithTag("GameController");
this.zInitial = this.transform.position.z;
this.zTarget = this.zInitial;
this.animHolder = this.transform.Find("dragon");
this.meshHolder = this.transform.Find("dragon/MESH_croc");
this.boneHead = this.transform.Find("dragon/BONE MAIN/BONE head");
this.boneJaw = this.transform.Find("dragon/BONE MAIN/BONE head/BONE jaw");
this.boneMain = this.transform.Find("dragon/BONE MAIN");
this.animHolder.animation["sleep"].speed = 0.7f;
this.animHolder.animation["awaken"].speed = 0.85f;
this.animHolder.animation["munch"].speed = 1.25f;
this.animHolder.animation["roll"].speed = 1.1f;
this.rotTarget = new Vector3(0, 90, 90);
this.rotCurrent = this.rotTarget;
this.updateRot();
// eyeCurrent starts at 0, so this call is not skipped and shows atlas cell 1.
this.changeEye(1);
this.screamArray = new string[6];
this.screamArray = new string[]{"R", "A", "A", "R", "H", "!"};
this.screamArray2 = new string[11];
this.screamArray2 = new string[]{"G", "W", "A", "A", "A", "A", "R", "R", "G", "!", "!"};
}

/// <summary>
/// com picks the direction: type 0 charges toward +x with rotTarget.x lowered by 40, and type 1
/// toward -x with it raised by 220. Any other value leaves moveDir zero, so the charge never moves.
/// </summary>
public virtual void setType (int com, int link, int dCurrent)  {
this.dragonCurrent = dCurrent;
this.moveDir = Vector3.zero;
this.speed = Vector3.zero;
this.speedTarget = Vector3.zero;
this.type = com;
if ((this.type == 0 || this.type == 1)) {
if (com == 0) {
this.moveDir.x = 1;
this.rotTarget.x = this.rotTarget.x - 40;
}
if (this.type == 1) {
this.moveDir.x = -1;
this.rotTarget.x = this.rotTarget.x + 220;
}
}
this.id = link;
this.rotCurrent = this.rotTarget;
this.updateRot();
Vector3 NewPos = this.transform.position;
// This +1 z shift comes after Awake stored zInitial, so z steering in state 2 stays centred on the
// unshifted position.
NewPos.z = this.transform.position.z + 1;
this.transform.position = NewPos;
this.pos = this.transform.position;
this.rotInitial = this.rotTarget;
this.posInitial = this.pos;
}

public virtual void Update ()  {
if (this.stateCurrent > 0) {
// At 25 per second, 15 means 0.6 s and 35 means 1.4 s.
this.stateCounter = this.stateCounter + Time.deltaTime * 25;
if (this.stateCurrent == 1) {
// The scream starts at counter 4 (0.16 s) and adds one letter every 0.06 s, so the six letters
// finish by about 0.52 s, before the switch to charging at 15.
if ((this.stateCounter >= 4 && this.screamCurrent < this.screamArray.Length)) {
this.screamCounter = this.screamCounter + Time.deltaTime * 25;
if (this.screamCounter >= 1.5f) {
this.screamCounter = 0;
int typeText = 4;
if (this.type == 1) typeText = 5;
// The text spawns two units along the negative right axis of the head bone. Type 4 or 5 follows
// the dragon's direction.
Vector3 NewPos = this.boneHead.transform.position - this.boneHead.transform.right * 2;
(this.lControl.GetComponent(typeof(levelControl)) as levelControl).createText(this.screamArray[this.screamCurrent], NewPos.x, NewPos.z, 0, 8, 10, "middle", 16, "red", typeText);
this.screamCurrent++;
if (this.screamCurrent == 1) {
this.audio.Play();
(GameObject.FindWithTag("MainCamera").GetComponent(typeof(camControl)) as camControl).shake(6);
}
}
}
// Switching to charging arms the bone flags, levels the body to 0 or 180 degrees and sets
// speedTarget, which speed then eases toward in state 2.
if (this.stateCounter >= 15) {
this.animHolder.animation.CrossFade("munch", 0.7f);
(this.animHolder.GetComponent(typeof(dragonAnimControl)) as dragonAnimControl).alive = true;
this.screamCounter = 0;
this.screamCurrent = 0;
this.stateCounter = 0;
this.stateCurrent = 2;
(this.boneHead.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = true;
(this.boneJaw.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = true;
(this.boneMain.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = true;
if (this.type == 0) this.rotTarget.x = 0;
if (this.type == 1) this.rotTarget.x = 180;
this.speedTarget = this.moveDir * this.moveSpeed;
}
}
if (this.stateCurrent == 2) {
this.zRecord = this.pos.z;
if (this.playerExists) {
this.zTarget = this.player.transform.position.z;
// Clamp example: zInitial 10 and a player at z 13 give zTarget 11.45.
if (this.zTarget > this.zInitial + this.tileSize) this.zTarget = this.zInitial + this.tileSize;
if (this.zTarget < this.zInitial - this.tileSize) this.zTarget = this.zInitial - this.tileSize;
} else {
this.zTarget = this.zInitial;
}
// Speed closes its gap to speedTarget by a fraction dt*2.45 each frame, so the quarter lost on a
// crumbler hit is regained on its own.
this.speed = this.speed + (this.speedTarget - this.speed) * (Time.deltaTime * 2.45f);
this.pos.x = this.pos.x + this.speed.x * Time.deltaTime;
this.pos.z = this.pos.z + (this.zTarget - this.pos.z) * (Time.deltaTime * 0.85f);
// Yaw leans into z movement. A frame step of +0.01 in z gives 90 - 5 = 85 degrees, and no z change
// gives 90.
float zDiff = 90 + (this.pos.z - this.zRecord) * -500;
this.rotTarget.y = zDiff;
this.updateRot();
this.transform.position = this.pos;
}
if (this.stateCurrent == 3) {
// The recoil speed decays toward zero. fallSpeed climbs 6 per second from -4.25 and is applied as
// negative z velocity, so the body first drifts toward +z and then back.
this.speed = this.speed + (Vector3.zero - this.speed) * (Time.deltaTime * 0.9f);
if (this.fallSpeed < 7) this.fallSpeed = this.fallSpeed + 6 * Time.deltaTime;
Vector3 fallVelocity = this.speed;
fallVelocity.z = -this.fallSpeed;
this.transform.position = this.transform.position + fallVelocity * Time.deltaTime;
this.updateRot();
// The second scream advances one letter every 1.3/15 ≈ 0.087 s, so its eleven letters take just
// under a second of the 1.4 s state.
if ((this.stateCounter >= 2 && this.screamCurrent < this.screamArray2.Length)) {
this.screamCounter = this.screamCounter + Time.deltaTime * 15;
if (this.screamCounter >= 1.3f) {
this.screamCounter = 0;
int typeText = 2;
if (this.type == 1) typeText = 3;
Vector3 NewPos = this.boneHead.transform.position - this.boneHead.transform.right * 2;
(this.lControl.GetComponent(typeof(levelControl)) as levelControl).createText(this.screamArray2[this.screamCurrent], NewPos.x, NewPos.z, 0, 8, 10, "middle", 26, "red", typeText);
this.screamCurrent++;
if (this.screamCurrent == 1) this.meshHolder.audio.Play();
}
}
// Update has no branch for state 4, so the hidden dragon stays put until playerRespawn.
if (this.stateCounter >= 35) {
this.stateCurrent = 4;
this.stateCounter = 0;
this.meshHolder.renderer.enabled = false;
this.animHolder.animation.Play("sleep");
this.changeEye(1);
Vector3 spookyPosition = this.transform.position;
spookyPosition.y = 6;
Quaternion spookyRotation = new Quaternion(0, 0, 0, 0);
GameObject explodeObj = UnityEngine.Object.Instantiate(this.explodeSpray, spookyPosition, spookyRotation) as GameObject;
(GameObject.FindWithTag("MainCamera").GetComponent(typeof(camControl)) as camControl).shake(7);
(this.lControl.GetComponent(typeof(levelControl)) as levelControl).screenFlash(2);
}
}
}
// The crash check runs in states 0 to 2. crashPoint starts as the zero vector, so setCrashPoint
// must come before the first Update. Example for type 0 with crashPoint.x at 50: the crash fires
// once x passes 44.85. Every other type uses the mirrored test.
if (this.stateCurrent < 3) {
if (this.type == 0) {
if (this.transform.position.x > this.crashPoint.x - 5.15f) this.crash();
} else {
if (this.transform.position.x < this.crashPoint.x + 5.15f) this.crash();
}
}
}

/// <summary>
/// Moves rotCurrent a fraction dt*2 toward rotTarget on each call, so the rotation only eases while
/// Update keeps calling this in states 2 and 3.
/// </summary>
private void updateRot ()  {
this.rotCurrent = this.rotCurrent + (this.rotTarget - this.rotCurrent) * (Time.deltaTime * 2);
this.transform.localEulerAngles = this.rotCurrent;
}

public virtual void awaken ()  {
if (this.stateCurrent == 0) {
this.stateCurrent = 1;
this.animHolder.animation.CrossFade("awaken", 0.2f);
this.changeEye(0);
}
}

/// <summary>
/// Picks a quarter of the second material's texture by UV offset: 0 gives (0,0), 1 gives (0.5,0), 2
/// gives (0,0.5) and 3 gives (0.5,0.5). A call with the current value does nothing.
/// </summary>
private void changeEye (int com)  {
if (com != this.eyeCurrent) {
this.eyeCurrent = com;
Vector2 uvOffset = new Vector2(0, 0);
if (this.eyeCurrent == 1) uvOffset.x = 0.5f;
if (this.eyeCurrent == 2) uvOffset.y = 0.5f;
if (this.eyeCurrent == 3) {
uvOffset.x = 0.5f;
uvOffset.y = 0.5f;
}
this.meshHolder.renderer.materials[1].SetTextureOffset ("_MainTex", uvOffset );
}
}

public virtual void OnCollisionEnter (Collision col)  {
bool playMinorSpray = false;
// isLimbo, set by killedPlayer, stops the dragon from breaking or killing anything more.
if ((this.stateCurrent < 3 && !(this.isLimbo))) {
// Dead crumblers are skipped, so a repeated contact neither replays the sound nor slows the dragon
// again.
if ((col.gameObject.tag == "crumbler" && !((col.gameObject.GetComponent(typeof(crumblerControl)) as crumblerControl).dead))) {
this.boneMain.audio.Play();
playMinorSpray = true;
(col.gameObject.GetComponent(typeof(crumblerControl)) as crumblerControl).kill(true);
(GameObject.FindWithTag("MainCamera").GetComponent(typeof(camControl)) as camControl).shake(6);
this.speed = this.speed * 0.75f;
}
// A corpse spawns only when kill2 returns true, and it is flung at twice the dragon's velocity.
if (col.gameObject.tag == "enemy") if ((col.gameObject.GetComponent(typeof(flyerControl)) as flyerControl).kill2()) {
GameObject newBee = UnityEngine.Object.Instantiate(this.deadBeeObj, col.gameObject.transform.position, col.gameObject.transform.rotation) as GameObject;
(newBee.GetComponent(typeof(deadEnemyControl)) as deadEnemyControl).setForce(this.speed * 2, true);
playMinorSpray = true;
}
}
if (playMinorSpray) {
Vector3 averagePoint = new Vector3();
// The spray sits at the mean contact point, raised to height 2.5, and is turned 180 degrees about
// y from the dragon's facing.
foreach(ContactPoint contact in col.contacts) averagePoint += contact.point;
averagePoint /= col.contacts.Length;
averagePoint.y = 2.5f;
GameObject minorImpactObj = UnityEngine.Object.Instantiate(this.minorImpactSpray, averagePoint, this.transform.rotation) as GameObject;
float angleY = minorImpactObj.transform.localEulerAngles.y + 180;
Vector3 NewRot = minorImpactObj.transform.localEulerAngles;
NewRot.y = angleY;
minorImpactObj.transform.localEulerAngles = NewRot;
}
}

/// <summary>
/// Disarms the bone flags and the collider and reverses speed so the body recoils. It also starts
/// the fall, rolls the body 40 degrees further and sets stateCounter to 0 for state 3.
/// </summary>
private void crash ()  {
this.boneHead.audio.Play();
this.stateCurrent = 3;
this.stateCounter = 0;
this.fallSpeed = -4.25f;
(this.boneHead.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = false;
(this.boneJaw.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = false;
(this.boneMain.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = false;
this.collider.enabled = false;
Vector3 spookyPosition = this.boneHead.transform.position;
spookyPosition.y = 7;
Quaternion spookyRotation = this.boneHead.transform.rotation;
GameObject spawnObj = UnityEngine.Object.Instantiate(this.crashSpray, spookyPosition, spookyRotation) as GameObject;
(GameObject.FindWithTag("MainCamera").GetComponent(typeof(camControl)) as camControl).shake(10);
this.speed = this.speed * (-1);
this.animHolder.animation.CrossFade("roll", 0.75f);
(this.animHolder.GetComponent(typeof(dragonAnimControl)) as dragonAnimControl).alive = false;
if (this.type == 0) this.rotTarget.x = this.rotTarget.x - 40;
if (this.type == 1) this.rotTarget.x = this.rotTarget.x + 40;
this.changeEye(2);
}

public virtual void setCrashPoint (Vector3 cP)  {
this.crashPoint = cP;
}

/// <summary>
/// playerRespawn clears both of these only when the dragon is not asleep.
/// </summary>
public virtual void killedPlayer ()  {
this.isLimbo = true;
this.collider.enabled = false;
}

/// <summary>
/// com 0 means a player exists. The dragon then tracks that player and, unless still asleep,
/// returns to its setType pose and position, asleep and disarmed. Any other com makes state 2 steer
/// back to zInitial.
/// </summary>
public virtual void playerRespawn (int com)  {
if (com == 0) {
this.playerExists = true;
this.player = GameObject.FindWithTag("Player");
if (this.stateCurrent != 0) {
this.animHolder.animation.CrossFade("sleep", 0.1f);
this.meshHolder.renderer.enabled = true;
(this.animHolder.GetComponent(typeof(dragonAnimControl)) as dragonAnimControl).alive = false;
this.rotTarget = this.rotInitial;
this.rotCurrent = this.rotInitial;
this.pos = this.posInitial;
this.updateRot();
this.transform.position = this.pos;
this.speed = Vector3.zero;
this.speedTarget = Vector3.zero;
this.screamCounter = 0;
this.screamCurrent = 0;
this.stateCurrent = 0;
this.stateCounter = 0;
this.changeEye(1);
(this.boneHead.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = false;
(this.boneJaw.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = false;
(this.boneMain.GetComponent(typeof(dragonJawControl)) as dragonJawControl).deadly = false;
this.collider.enabled = true;
this.isLimbo = false;
}
} else {
this.playerExists = false;
}
}

public virtual void Main ()  {
}



}
