/*
 * Counts a race in hundredths of a second and draws it as eight glyph objects that grow in from
 * zero scale and shrink out before removal. startUp picks the form. The HUD clock runs while
 * counting is true, setData turns the counted time into a saved best and race progress, and kill
 * shrinks it away. The menu form is filled with given digits through recieveData.
 */
using UnityEngine;

// A race time "MM:SS.CC" drawn in text glyphs: the race HUD clock (startUp 0) or a course's best time in the race menu (startUp 1).
[System.Serializable]
public class raceTimerControl : MonoBehaviour {

	public GameObject chaObj;

	public bool counting;

	private float timeCurrent;
	/// <summary>
	/// -1 matches no real count, so the first counted frame always redraws.
	/// </summary>
	private int timeShown = -1;

	private int type;
	private GameObject main;
	private GameObject[] chaArray;

	private float scale;
	private float scaleTarget = 1f;
	private float scaleSpeed = 0.07f;
	private float scaleDefault = 2.5f;
	private bool dying;

	public void Awake() {
		main = GameObject.FindWithTag("Main");
		// The scale moves one fixed step per frame, so counterMult sets how fast it grows and
		// shrinks.
		scaleSpeed = 0.07f * ((mainControl)main.GetComponent(typeof(mainControl))).counterMult;
		transform.localScale = Vector3.zero;
	}

	public void startUp(int com) {
		type = com;
		float zoomMult = ((mainControl)main.GetComponent(typeof(mainControl))).zoomMult;
		if (com == 0) {
			transform.parent = GameObject.FindWithTag("MainCamera").transform;
			transform.localPosition = new Vector3(0f, 5.3f*zoomMult, 0.75f);
			transform.localEulerAngles = new Vector3(270f, 0f, 0f);
			scaleDefault = 2.6f;
			// Draws 00:00.00 at once, since the HUD form shows digits even for zero.
			drawTime(getDigits(0));
		}
		if (com == 1) {
			transform.localEulerAngles = new Vector3(180f, 0f, 0f);
			scaleDefault = 2.2f*zoomMult;
		}
		updateScale();
	}

	public void recieveData(int[] data) {
		drawTime(data);
	}

	public void setData(int race) {
		mainControl m = (mainControl)main.GetComponent(typeof(mainControl));
		int[] best = m.raceScore0;
		if (race == 1) best = m.raceScore1;
		if (race == 2) best = m.raceScore2;
		if (race == 3) best = m.raceScore3;
		// Example: 83.456 s gives 8345 hundredths, digits 0,1,2,3,4,5, shown as 01:23.45.
		int[] time = getDigits((int)(timeCurrent*100f));
		// A stored best worth 0 counts as no time yet, so any finish replaces it; otherwise only a
		// faster time does.
		if (getValue(best) == 0 || getValue(time) < getValue(best)) {
			if (race == 0) m.raceScore0 = time;
			if (race == 1) m.raceScore1 = time;
			if (race == 2) m.raceScore2 = time;
			if (race == 3) m.raceScore3 = time;
		}
		// Progress only rises: a finish in initialScene lifts the race to 2, any other finish
		// lifts it to 3, and the info message and jellyfish bonus come only with that rise.
		if (m.initialScene) {
			if (m.races[race] < 2) {
				m.races[race] = 2;
				m.infoReady = 160;
				m.jellyfishExtra += 2;
			}
		}else{
			if (m.races[race] < 3) {
				m.races[race] = 3;
				m.infoReady = 161;
				m.jellyfishExtra += 3;
			}
		}
		m.saveData();
	}

	public void kill() {
		counting = false;
		dying = true;
		scaleTarget = 0f;
	}

	public void Update() {
		if (counting) {
			timeCurrent += Time.deltaTime;
			int centi = (int)(timeCurrent*100f);
			// Redraws only when the whole hundredths count changes.
			if (centi != timeShown) {
				timeShown = centi;
				drawTime(getDigits(centi));
			}
		}
		if (scale != scaleTarget) updateScale();
	}

	/// <summary>
	/// Steps scale by scaleSpeed toward scaleTarget and clamps on arrival; y stays 1, so only x and
	/// z follow it.
	/// </summary>
	private void updateScale() {
		if (scale < scaleTarget) {
			scale += scaleSpeed;
			if (scale >= scaleTarget) scale = scaleTarget;
		}
		if (scale > scaleTarget) {
			scale -= scaleSpeed;
			if (scale <= scaleTarget) {
				scale = scaleTarget;
				// After kill the target is 0, so reaching it removes the object through
				// mainControl.
				if (dying) ((mainControl)main.GetComponent(typeof(mainControl))).destroyObj(gameObject);
			}
		}
		float s = scale*scaleDefault;
		transform.localScale = new Vector3(s, 1f, s);
	}

	private int[] getDigits(int centi) {
		// Capped at 599999 hundredths, 99:59.99, the most that two minute digits can show.
		if (centi > 599999) centi = 599999;
		int minutes = centi / 6000;
		int seconds = (centi / 100) % 60;
		int hundredths = centi % 100;
		return new int[] {minutes / 10, minutes % 10, seconds / 10, seconds % 10, hundredths / 10, hundredths % 10};
	}

	/// <summary>
	/// The inverse of getDigits: digits 0,1,2,3,4,5 give 1×6000 + 23×100 + 45 = 8345.
	/// </summary>
	private int getValue(int[] d) {
		return (d[0]*10 + d[1])*6000 + (d[2]*10 + d[3])*100 + d[4]*10 + d[5];
	}

	private void drawTime(int[] d) {
		string txt = "--:--.--";
		// The menu form shows dashes for a zero time, meaning no best yet.
		if (type == 0 || getValue(d) > 0) txt = "" + d[0] + d[1] + ":" + d[2] + d[3] + "." + d[4] + d[5];
		textMeshHandler meshes = (textMeshHandler)main.GetComponent(typeof(textMeshHandler));
		// Glyph objects are made once; both forms of the text are eight characters, so later draws
		// only swap meshes.
		if (chaArray == null) {
			chaArray = new GameObject[txt.Length];
			// The HUD form passes 8 × 0.12 = 0.96, half the width of eight 0.24-wide glyphs, as
			// the second setPos value; the menu form passes 0.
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
			// Digits index textMeshArray by their value; ':', '.' and '-' use the fixed indices
			// 42, 40 and 47.
			int glyph = "0123456789".IndexOf(txt[j]);
			if (txt[j] == ':') glyph = 42;
			if (txt[j] == '.') glyph = 40;
			if (txt[j] == '-') glyph = 47;
			((MeshFilter)chaArray[j].GetComponent(typeof(MeshFilter))).mesh = meshes.textMeshArray[glyph];
		}
	}
}
