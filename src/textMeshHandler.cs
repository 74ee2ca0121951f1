/*
 * Holds glyph meshes, ordered like textHolderControl's character table, plus colour textures.
 */
using System;
using UnityEngine;

[Serializable]
public class textMeshHandler : MonoBehaviour
{
	public Mesh[] textMeshArray;

	public Texture[] textTextureArray;
}
