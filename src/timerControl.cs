/*
 * Counts a stage in whole seconds, shows the time as M:SS glyph objects and hands out the matching
 * medal. The HUD form runs while counting is true. finish stops it, saves a best time, ranks it
 * against the level's three target times and checks the gold-count awards. The menu form is filled
 * once by setupMenu. Both forms grow in from zero scale, and kill shrinks the timer away together
 * with its medal and splat.
 */
using UnityEngine;

// A stage timer drawn in text glyphs: the level HUD clock (startUp 0) or a best/target time row in the level menu (startUp 1).
[System.Serializable]
public class timerControl : MonoBehaviour {

	public GameObject chaObj;
	public GameObject medalObj;
	public GameObject splatObj;

	public bool counting;

	private float timeCurrent;
	/// <summary>
	/// drawTime keeps this at the last drawn second, so Update redraws once per second.
	/// </summary>
	private int timeShown = -1;

	private int type;
	private GameObject main;
	private GameObject[] chaArray;
	private GameObject medal;
	private GameObject splat;

	private float scale;
	private float scaleTarget = 1f;
	private float scaleSpeed = 0.07f;
	private float scaleDefault = 2.5f;
	private bool dying;

	public void Awake() {
		main = GameObject.FindWithTag("Main");
		scaleSpeed = 0.07f * ((mainControl)main.GetComponent(typeof(mainControl))).counterMult;
		transform.localScale = Vector3.zero;
	}

	public void startUp(int com) {
		type = com;
		float zoomMult = ((mainControl)main.GetComponent(typeof(mainControl))).zoomMult;
		float aspectMult = ((mainControl)main.GetComponent(typeof(mainControl))).aspectMult;
		if (com == 0) {
			transform.parent = GameObject.FindWithTag("MainCamera").transform;
			// The x offset of 3.4 is scaled by aspectMult as well as zoomMult; the race clock has
			// no x offset.
			transform.localPosition = new Vector3(3.4f*aspectMult*zoomMult, 5.3f*zoomMult, 0.75f);
			transform.localEulerAngles = new Vector3(270f, 0f, 0f);
			scaleDefault = 2.6f;
			drawTime(0);
		}
		if (com == 1) {
			transform.localEulerAngles = new Vector3(180f, 0f, 0f);
			scaleDefault = 2.5f*zoomMult;
		}
		updateScale();
	}

	public void setupMenu(int slot, int seconds) {
		drawTime(seconds);
		// Slot 0 gets no medal; slots 1, 2 and 3 give ranks 3, 2 and 1.
		if (slot > 0) generateMedal(1, 4 - slot);
	}

	public void createSplat() {
		Vector3 pos = transform.position;
		pos.y -= 1f;
		splat = (GameObject)Instantiate(splatObj, pos, new Quaternion(0f, 0f, 0f, 0f));
	}

	public void generateMedal(int com, int rank) {
		medal = (GameObject)Instantiate(medalObj, transform.position, new Quaternion(0f, 0f, 0f, 0f));
		// com 0 puts the medal 1.4 below the timer under the same parent; any other com puts it
		// 1.3 to the left in world space.
		if (com == 0) {
			medal.transform.parent = transform.parent;
			medal.transform.localPosition = transform.localPosition + new Vector3(0f, -1.4f, 0f);
		}else{
			medal.transform.position = transform.position + new Vector3(-1.3f, 0f, 0f);
		}
		((medalControl)medal.GetComponent(typeof(medalControl))).startUp(com, rank);
	}

	public void finish(int level) {
		counting = false;
		mainControl m = (mainControl)main.GetComponent(typeof(mainControl));
		// The time is truncated to whole seconds and raised to at least 1, because a stored 0
		// means no time yet and is always replaced.
		int t = (int)timeCurrent;
		if (t < 1) t = 1;
		drawTime(t);
		if (m.times[level] == 0 || t < m.times[level]) {
			m.times[level] = t;
			m.saveData();
		}
		// Rank counts the targets met, checked loosest first: with targets 60, 45 and 30
		// (timeTarget2, 1, 0), t = 40 gives rank 2.
		int rank = 0;
		if (t <= m.timeTarget2[level]) rank = 1;
		if (t <= m.timeTarget1[level]) rank = 2;
		if (t <= m.timeTarget0[level]) rank = 3;
		generateMedal(0, rank);
		int golds = 0;
		// Golds are counted from saved times over levels 1 to 35, so 35 golds means every one of
		// those levels.
		for (int i = 1; i < 36; i++) {
			if (m.times[i] > 0 && m.times[i] <= m.timeTarget0[i]) golds++;
		}
		// Award 12 comes at 5 golds, 13 at 15 and 14 at all 35; each is requested again on every
		// later finish that still qualifies.
		if (golds >= 5) m.unlockAward(12);
		if (golds >= 15) m.unlockAward(13);
		if (golds >= 35) m.unlockAward(14);
	}

	public void kill() {
		counting = false;
		dying = true;
		scaleTarget = 0f;
		// The medal is removed at once, while the splat gets its own kill.
		if (medal) ((mainControl)main.GetComponent(typeof(mainControl))).destroyObj(medal);
		if (splat) ((splatControl)splat.GetComponent(typeof(splatControl))).kill();
	}

	public void Update() {
		if (counting) {
			timeCurrent += Time.deltaTime;
			// Redraws only when the whole second changes.
			if ((int)timeCurrent != timeShown) drawTime((int)timeCurrent);
		}
		if (scale != scaleTarget) updateScale();
	}

	private void updateScale() {
		if (scale < scaleTarget) {
			scale += scaleSpeed;
			if (scale >= scaleTarget) scale = scaleTarget;
		}
		if (scale > scaleTarget) {
			scale -= scaleSpeed;
			if (scale <= scaleTarget) {
				scale = scaleTarget;
				// Once dying has shrunk the timer to 0, it is removed through mainControl.
				if (dying) ((mainControl)main.GetComponent(typeof(mainControl))).destroyObj(gameObject);
			}
		}
		float s = scale*scaleDefault;
		transform.localScale = new Vector3(s, 1f, s);
	}

	private void drawTime(int seconds) {
		timeShown = seconds;
		// Capped at 5999 s, 99:59. Minutes are not zero-padded but seconds are: 75 s draws 1:15
		// and 5 s draws 0:05.
		if (seconds > 5999) seconds = 5999;
		string secStr = (seconds % 60).ToString();
		if (secStr.Length < 2) secStr = "0" + secStr;
		drawText((seconds / 60) + ":" + secStr);
	}

	private void drawText(string txt) {
		textMeshHandler meshes = (textMeshHandler)main.GetComponent(typeof(textMeshHandler));
		// Going from 9:59 to 10:00 changes 4 characters to 5, so the old glyph objects are
		// destroyed and a new set is built.
		if (chaArray != null && chaArray.Length != txt.Length) {
			foreach (GameObject c in chaArray) Destroy(c);
			chaArray = null;
		}
		if (chaArray == null) {
			chaArray = new GameObject[txt.Length];
			// The HUD form's second setPos value is the length × 0.12, so 0.48 for 4 characters
			// and 0.6 for 5; the menu form uses 0.
			float offset = type == 0 ? txt.Length*0.12f : 0f;
			for (int i = 0; i < txt.Length; i++) {
				GameObject c = (GameObject)Instantiate(chaObj, transform.position, transform.rotation);
				c.transform.parent = transform;
				c.transform.localPosition = new Vector3(0f, -3f, 0f);
				((textControl)c.GetComponent(typeof(textControl))).setPos(i*0.24f + 0.12f, 0f, 0, false);
				((textControl)c.GetComponent(typeof(textControl))).setPos(offset, 0f, 1, false);
				((textControl)c.GetComponent(typeof(textControl))).setCha(null, i + 1, scaleDefault, false, ((mainControl)main.GetComponent(typeof(mainControl))).counterMult);
				c.renderer.material.mainTexture = meshes.textTextureArray[0];
				chaArray[i] = c;
			}
		}
		for (int j = 0; j < txt.Length; j++) {
			// Digits index textMeshArray by their value, and ':' uses index 42; no other character
			// appears in this text.
			int glyph = "0123456789".IndexOf(txt[j]);
			if (txt[j] == ':') glyph = 42;
			((MeshFilter)chaArray[j].GetComponent(typeof(MeshFilter))).mesh = meshes.textMeshArray[glyph];
		}
	}
}
