/*
 * Dresses an axolotl icon model with face, body and gill textures across its material slots and
 * four leg meshes, and fixes its pose.
 */
using UnityEngine;

public class axoFrenzyIconControl : MonoBehaviour {

	public Texture texBody;
	public Texture texGill;
	public Texture texFace;

	public void Awake() {
		var a = transform.Find("BONE MAIN");
		a.renderer.materials[0].mainTexture = texFace;
		a.renderer.materials[1].mainTexture = texBody;
		a.renderer.materials[2].mainTexture = texGill;

		transform.Find("BONE MAIN/MESH_axoLegFL").renderer.material.mainTexture = texBody;
		transform.Find("BONE MAIN/MESH_axoLegFR").renderer.material.mainTexture = texBody;
		transform.Find("BONE MAIN/BONE middle/MESH_axoLegBL").renderer.material.mainTexture = texBody;
		transform.Find("BONE MAIN/BONE middle/MESH_axoLegBR").renderer.material.mainTexture = texBody;

		transform.localEulerAngles = new Vector3(306, 61, 121);
	}

	public void setType(int com) {
		var val = 0f;
		if (com == 0) val = 1.3f;
		// com 0 gives scale 1.3; any other value gives scale 0, collapsing the model to nothing.
		transform.localScale = new Vector3(val, val, val);
	}


}
