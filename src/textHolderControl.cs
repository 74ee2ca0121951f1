/*
 * Builds a line of text from one spawned object per character, laid out in a row or around a
 * circle, and can then drift, grow and fade the whole group. setText drives it: it places the
 * holder, splits the string into single characters, has generateText spawn and position a glyph
 * for each using the width table, then has chaCycle apply alignment and sets motion from the extra
 * code. In frozen mode the glyph meshes are merged into this object's own mesh and the result
 * scales in from zero; otherwise the holder's renderer is removed and the child glyphs carry the
 * visuals. Update counts lifetime, shrinks the text once lifeLimit is reached, and then asks
 * mainControl to destroy it. Awake must run before setText, because main and counterMult are read
 * there.
 */
using System;
using UnityEngine;

[Serializable]
public class textHolderControl : MonoBehaviour
{
	/// <summary>
	/// Prefab spawned once per character; it must carry a textControl and a MeshFilter.
	/// </summary>
	public GameObject chaObj;

	/// <summary>
	/// Spawned under the text only when snapToCam is 2.
	/// </summary>
	public GameObject optionBubbleObj;

	private bool generating;

	private string[] chaArray;

	private int chaCurrent;

	private int chaTotal;

	private GameObject[] chaObjArray;

	/// <summary>
	/// 0 places text in the world, 1 to 4 map xx and yy onto the camera view, and 5 or more set
	/// only local y.
	/// </summary>
	private int snapToCam;

	private Vector2 drawPos;

	/// <summary>
	/// Rightmost x reached by the row layout; it is used for alignment and for placing the bubble.
	/// </summary>
	private float textSize;

	private float delayRate;

	/// <summary>
	/// Measured in ticks of 25 per second; 0 or less means the text never fades by itself.
	/// </summary>
	private int lifeLimit;

	private float lifeCounter;

	private bool fading;

	private Vector3 speed;

	public int extra;

	private string align;

	private Vector3 targetScale;

	private float scaleSpeed;

	/// <summary>
	/// Running angle in degrees for the circular layout; it also sets each glyph's y rotation.
	/// </summary>
	private float chaAngle;

	private bool circular;

	public bool canDestroy;

	private float scaleDefault;

	/// <summary>
	/// Factor from 0 to 1 that updateScale multiplies with scaleDefault.
	/// </summary>
	private float scale;

	public int linkage;

	private Texture tex;

	private bool wobbles;

	private GameObject main;

	private bool frozen;

	private int counterMult;

	public textHolderControl()
	{
		this.scale = 1f;
		this.linkage = -1;
		this.wobbles = true;
	}

	public void Awake()
	{
		this.speed = Vector3.zero;
		this.main = GameObject.FindWithTag("Main");
		this.counterMult = ((mainControl)this.main.GetComponent(typeof(mainControl))).counterMult;
		if (((mainControl)this.main.GetComponent(typeof(mainControl))).isMobile == 2)
		{
			this.frozen = true;
		}
		// Per-frame step used for both growing and fading; with counterMult 2 it is 0.14, so scale
		// climbs from 0 to 1 in 8 frames.
		this.scaleSpeed = ((0.07f * (float)this.counterMult));
	}

	public void setText(string txt, float xx, float yy, int snap, float size, int appearSpeed, string al, int lLimit, string colour, int ex)
	{
		this.align = al;
		this.snapToCam = snap;
		this.lifeLimit = lLimit;
		this.extra = ex;
		if (ex == 10)
		{
			this.wobbles = false;
		}
		this.getTexture(colour);
		if (this.extra == 6)
		{
			this.circular = true;
		}
		// appearSpeed 50 gives a rate of 1 and 100 gives 0; generateText multiplies this by the
		// glyph index to stagger each glyph's appearance.
		this.delayRate = ((float)appearSpeed * -0.02f + 2f);
		this.drawPos = new Vector2(0f, 0f);
		if (this.snapToCam > 0)
		{
			if (this.snapToCam < 5)
			{
				// Maps xx from 0 to 1 across a 1024-wide view centred on zero: xx 0 gives 8.192,
				// 0.5 gives 0 and 1 gives -8.192. yy is mapped the same way over 768.
				float localX = (512f - 1024f * xx) * 0.016f;
				Vector3 localPosition = this.transform.localPosition;
				localPosition.x = localX;
				this.transform.localPosition = localPosition;
				float localY = (384f - 768f * yy) * 0.016f;
				Vector3 localPosition2 = this.transform.localPosition;
				localPosition2.y = localY;
				this.transform.localPosition = localPosition2;
				float worldY = this.transform.position.y - 2f;
				Vector3 position = this.transform.position;
				position.y = worldY;
				this.transform.position = position;
				Vector3 localEulerAngles = this.transform.localEulerAngles;
				localEulerAngles.x = 270;
				this.transform.localEulerAngles = localEulerAngles;
			}
			else
			{
				Vector3 localEulerAngles2 = this.transform.localEulerAngles;
				localEulerAngles2.x = 270;
				this.transform.localEulerAngles = localEulerAngles2;
				Vector3 localPosition3 = this.transform.localPosition;
				localPosition3.y = yy;
				this.transform.localPosition = localPosition3;
			}
			// Text tied to the camera is never merged, so it always keeps its child glyphs.
			this.frozen = false;
		}
		else
		{
			if (this.frozen)
			{
				// The glyphs are spawned at the holder's position, and merge bakes their world
				// matrices into the combined mesh, so the holder waits at the origin and only
				// moves to its real spot after the merge.
				this.transform.position = Vector3.zero;
			}
			else
			{
				this.transform.position = new Vector3(xx, 10f, yy);
			}
			if (!this.circular)
			{
				Vector3 localEulerAngles3 = this.transform.localEulerAngles;
				localEulerAngles3.x = 180;
				this.transform.localEulerAngles = localEulerAngles3;
			}
		}
		this.scaleDefault = size;
		this.transform.localScale = new Vector3(this.scaleDefault, 1f, this.scaleDefault);
		// Example: "HI" becomes "H#I", which the split turns into "H" and "I".
		string text = string.Empty;
		for (int i = 0; i < txt.Length; i++)
		{
			text = (text + txt[i]);
			if (i < txt.Length - 1)
			{
				text += "#";
			}
		}
		this.chaArray = text.Split(new char[]
		{
			'#'
		});
		this.chaObjArray = new GameObject[this.chaArray.Length];
		this.chaTotal = this.chaArray.Length;
		// Alignment runs after generation because textSize is only final once every glyph has been
		// placed.
		this.generateText(colour, this.scaleDefault);
		if (!this.circular)
		{
			this.chaCycle(0);
		}
		if (this.snapToCam == 2)
		{
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.optionBubbleObj, this.transform.position, this.transform.rotation);
			Transform transform = gameObject.transform;
			transform.parent = this.transform;
			float bubbleX = this.textSize * 0.5f;
			// Centres the bubble under the text by using half of the measured width.
			gameObject.transform.localPosition = new Vector3(bubbleX, -3.2f, 0.5f);
			gameObject.transform.localScale = new Vector3(2.2f, 2.2f, 2.2f);
			Vector3 localEulerAngles4 = gameObject.transform.localEulerAngles;
			localEulerAngles4.x = 90;
			gameObject.transform.localEulerAngles = localEulerAngles4;
		}
		// Codes 1 to 5 set a drift velocity, and those below 6 also start at a tenth of full size
		// and ease toward full size in Update. Code 6 was already handled as the circular layout;
		// 8 and 9 adjust the pose.
		if (this.extra >= 1)
		{
			if (this.extra == 1)
			{
				// The text launches along the player's facing direction with an extra 6 on z, and
				// it sits lower the larger screamCurrent is.
				this.speed = GameObject.FindWithTag("Player").transform.forward * 8f;
				Vector3 vector = this.speed;
				vector.z = vector.z + 6f;
				this.speed = vector;
				this.speed.y = 0f;
				float worldY = this.transform.position.y - ((playerControl)GameObject.FindWithTag("Player").GetComponent(typeof(playerControl))).screamCurrent * 0.05f;
				Vector3 position2 = this.transform.position;
				position2.y = worldY;
				this.transform.position = position2;
			}
			if (this.extra == 2)
			{
				this.speed = new Vector3(3f, 0f, 6f);
			}
			if (this.extra == 3)
			{
				this.speed = new Vector3(-3f, 0f, 6f);
			}
			if (this.extra == 4)
			{
				this.speed = new Vector3(10f, 0f, 1.65f);
			}
			if (this.extra == 5)
			{
				this.speed = new Vector3(-10f, 0f, 1.65f);
			}
			if (this.extra < 6)
			{
				this.targetScale = new Vector3(this.scaleDefault, 1f, this.scaleDefault);
				this.transform.localScale = new Vector3(this.scaleDefault * 0.1f, 1f, this.scaleDefault * 0.1f);
			}
			if (this.extra == 8)
			{
				Vector3 localEulerAngles5 = this.transform.localEulerAngles;
				localEulerAngles5.x = 0;
				this.transform.localEulerAngles = localEulerAngles5;
			}
			if (this.extra == 9)
			{
				Vector3 localPosition4 = this.transform.localPosition;
				localPosition4.z = -1.46f;
				this.transform.localPosition = localPosition4;
			}
		}
		// The holder takes the colour texture, absorbs the glyph meshes and then starts at scale
		// 0, so Update grows it in.
		if (this.frozen)
		{
			this.renderer.material.mainTexture = this.tex;
			this.merge();
			this.transform.position = new Vector3(xx, 10f, yy);
			this.scale = 0f;
			this.updateScale();
		}
		else
		{
			// The holder has no visual of its own here; only the child glyphs render.
			UnityEngine.Object.Destroy(this.renderer);
			UnityEngine.Object.Destroy(this.GetComponent(typeof(MeshFilter)));
		}
	}

	/// <summary>
	/// Pairs each glyph mesh with its world matrix, destroys the glyph objects, and combines the
	/// pairs into a fresh mesh on this object. chaObjArray still holds the destroyed objects
	/// afterwards, so chaCycle has to run before this.
	/// </summary>
	private void merge()
	{
		CombineInstance[] array = new CombineInstance[this.chaObjArray.Length];
		int index = 0;
		GameObject[] array2 = this.chaObjArray;
		for (int i = 0; i < array2.Length; i++)
		{
			GameObject gameObject = array2[i];
			MeshFilter meshFilter = (MeshFilter)gameObject.GetComponent(typeof(MeshFilter));
			array[index].mesh = meshFilter.mesh;
			array[index].transform = gameObject.transform.localToWorldMatrix;
			index++;
			UnityEngine.Object.Destroy(gameObject);
		}
		((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh = new Mesh();
		((MeshFilter)this.GetComponent(typeof(MeshFilter))).mesh.CombineMeshes(array);
	}

	public void Update()
	{
		// Only merged text grows in; unmerged text starts at scale 1.
		if (this.frozen && !this.fading && this.scale < 1f)
		{
			this.scale += this.scaleSpeed;
			if (this.scale >= 1f)
			{
				this.scale = 1f;
			}
			this.updateScale();
		}
		if (this.lifeLimit > 0)
		{
			// lifeLimit 50 means about two seconds before fading starts; the counter is reset when
			// fading begins.
			this.lifeCounter += Time.deltaTime * 25;
			if (!this.fading)
			{
				if (this.lifeCounter >= (float)this.lifeLimit)
				{
					this.fading = true;
					this.lifeCounter = 0f;
				}
			}
			else
			{
				this.scale -= this.scaleSpeed;
				if (this.scale <= 0f)
				{
					this.scale = 0f;
					((mainControl)this.main.GetComponent(typeof(mainControl))).destroyObj(this.gameObject);
				}
				this.updateScale();
			}
			// Movement sits inside the lifetime branch, so text with no lifeLimit never drifts.
			if (this.speed != Vector3.zero)
			{
				this.transform.position += this.speed * Time.deltaTime;
				// Each frame this closes the gap to targetScale by a fraction equal to deltaTime.
				this.transform.localScale += (this.targetScale - this.transform.localScale) * (Time.deltaTime * 1f);
				// Codes 1 to 3 lose z speed at 14 per second down to -30, and the raw z component
				// of the rotation quaternion shifts in proportion to sideways speed.
				if (this.extra <= 3)
				{
					if (this.speed.z > -30f)
					{
						this.speed.z -= 14f * Time.deltaTime;
					}
					float rotZ = this.transform.localRotation.z - this.speed.x * Time.deltaTime * 0.25f;
					Quaternion localRotation = this.transform.localRotation;
					localRotation.z = rotZ;
					this.transform.localRotation = localRotation;
				}
			}
		}
		// Keeps the text at height 6, 1.5 ahead of the player on z, every frame.
		if (this.extra == 7)
		{
			this.transform.position = GameObject.FindWithTag("Player").transform.position;
			Vector3 position = this.transform.position;
			position.y = 6;
			this.transform.position = position;
			float posZ = this.transform.position.z + 1.5f;
			Vector3 position2 = this.transform.position;
			position2.z = posZ;
			this.transform.position = position2;
		}
	}

	private void updateScale()
	{
		float size = this.scaleDefault * this.scale;
		this.transform.localScale = new Vector3(size, 1f, size);
	}

	/// <summary>
	/// Setting lifeLimit ensures the lifetime branch in Update runs even for text created without a
	/// limit; calling this again while fading does nothing.
	/// </summary>
	public void kill()
	{
		if (!this.fading)
		{
			this.lifeLimit = 100;
			this.lifeCounter = 0f;
			this.fading = true;
		}
	}

	private void generateText(string colour, float sc)
	{
		// Parallel tables: a character's index selects both its width and its mesh in
		// textMeshHandler. Only upper-case letters are listed, so any other character falls back
		// to entry 0.
		string[] chars = null;
		chars = new string[]
		{
			"0",
			"1",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9",
			"A",
			"B",
			"C",
			"D",
			"E",
			"F",
			"G",
			"H",
			"I",
			"J",
			"K",
			"L",
			"M",
			"N",
			"O",
			"P",
			"Q",
			"R",
			"S",
			"T",
			"U",
			"V",
			"W",
			"X",
			"Y",
			"Z",
			" ",
			"_",
			"_",
			"_",
			".",
			",",
			":",
			";",
			"!",
			"?",
			"+",
			"-",
			"'",
			"%"
		};
		int[] widths = null;
		widths = new int[]
		{
			6,
			4,
			6,
			5,
			6,
			5,
			6,
			6,
			6,
			6,
			7,
			6,
			6,
			6,
			6,
			6,
			6,
			6,
			4,
			5,
			6,
			5,
			8,
			6,
			8,
			6,
			9,
			6,
			6,
			5,
			6,
			6,
			8,
			7,
			6,
			6,
			5,
			0,
			0,
			0,
			2,
			2,
			2,
			2,
			3,
			5,
			5,
			5,
			2,
			10
		};
		if (this.circular)
		{
			for (int i = 0; i < this.chaArray.Length; i++)
			{
				int chaIndex = 0;
				string cha = this.chaArray[i];
				for (int j = 0; j < chars.Length; j++)
				{
					// The loop does not stop early, so the last match wins; "_" therefore always
					// resolves to its final entry.
					if (chars[j] == cha)
					{
						chaIndex = j;
					}
				}
				this.chaAngle -= (float)widths[chaIndex] * 0.85f;
			}
		}
		for (int k = 0; k < this.chaArray.Length; k++)
		{
			int chaIndex = 0;
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.chaObj, this.transform.position, this.transform.rotation);
			if (!this.frozen)
			{
				Transform transform = gameObject.transform;
				transform.parent = this.transform;
			}
			Vector3 vector = gameObject.transform.localPosition;
			vector.y = -3;
			gameObject.transform.localPosition = vector;
			string cha = this.chaArray[k];
			for (int l = 0; l < chars.Length; l++)
			{
				if (chars[l] == cha)
				{
					chaIndex = l;
				}
			}
			if (!this.circular)
			{
				float width = (float)widths[chaIndex] * 0.04f;
				float halfWidth = width * 0.5f;
				this.drawPos.x = this.drawPos.x + halfWidth;
				((textControl)gameObject.GetComponent(typeof(textControl))).setPos(this.drawPos.x, this.drawPos.y, 0, this.wobbles);
				this.drawPos.x = this.drawPos.x + halfWidth;
				if (this.drawPos.x > this.textSize)
				{
					this.textSize = this.drawPos.x;
				}
			}
			else
			{
				float angleShift = (float)widths[chaIndex] * 0.85f;
				this.drawPos = this.nextAngle(angleShift);
				((textControl)gameObject.GetComponent(typeof(textControl))).setPos(this.drawPos.x, this.drawPos.y, 2, this.wobbles);
				Vector3 vector2 = gameObject.transform.localEulerAngles;
				vector2.y = this.chaAngle;
				gameObject.transform.localEulerAngles = vector2;
				this.drawPos = this.nextAngle(angleShift);
			}
			// With a rate of 1, the fourth glyph (chaCurrent 3) gets a delay of 4.
			int delay = (int)(Mathf.Ceil((float)this.chaCurrent * this.delayRate) + 1f);
			Mesh mesh = ((textMeshHandler)this.main.GetComponent(typeof(textMeshHandler))).textMeshArray[chaIndex];
			((textControl)gameObject.GetComponent(typeof(textControl))).setCha(mesh, delay, sc, this.frozen, this.counterMult);
			// Frozen glyphs get their texture through the holder's renderer after the merge
			// instead.
			if (!this.frozen)
			{
				gameObject.renderer.material.mainTexture = this.tex;
				if (this.extra == 15)
				{
					Vector3 vector3 = gameObject.transform.localEulerAngles;
					vector3.x = 270;
					gameObject.transform.localEulerAngles = vector3;
				}
			}
			this.chaObjArray[k] = gameObject;
			this.chaCurrent++;
		}
	}

	private void getTexture(string colour)
	{
		// Any colour not listed here uses texture 0.
		int texIndex = 0;
		if (colour == "green")
		{
			texIndex = 1;
		}
		if (colour == "yellow")
		{
			texIndex = 2;
		}
		if (colour == "red")
		{
			texIndex = 3;
		}
		if (colour == "pink")
		{
			texIndex = 4;
		}
		if (colour == "special")
		{
			texIndex = 5;
		}
		this.tex = ((textMeshHandler)this.main.GetComponent(typeof(textMeshHandler))).textTextureArray[texIndex];
	}

	private Vector2 nextAngle(float angleShift)
	{
		this.chaAngle += angleShift;
		// The subtraction puts angle 0 at the bottom of a circle of radius 1.5, so angle 0 yields
		// (0, -1.5).
		float degrees = this.chaAngle - 90f;
		float radians = degrees * 0.017453292f;
		float x = 1.5f * Mathf.Cos(radians);
		float y = 1.5f * Mathf.Sin(radians);
		return new Vector2(x, y);
	}

	/// <summary>
	/// Only com 0 does anything. It passes an offset of 0, textSize or half of textSize in mode 1;
	/// any other align value leaves the glyphs untouched.
	/// </summary>
	private void chaCycle(int com)
	{
		GameObject[] array = this.chaObjArray;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			if (com == 0)
			{
				if (this.align == "left")
				{
					((textControl)gameObject.GetComponent(typeof(textControl))).setPos(0f, 0f, 1, this.wobbles);
				}
				if (this.align == "right")
				{
					((textControl)gameObject.GetComponent(typeof(textControl))).setPos(this.textSize, 0f, 1, this.wobbles);
				}
				if (this.align == "middle")
				{
					((textControl)gameObject.GetComponent(typeof(textControl))).setPos(this.textSize * 0.5f, 0f, 1, this.wobbles);
				}
			}
		}
	}
}
