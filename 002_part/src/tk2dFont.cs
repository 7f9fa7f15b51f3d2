/*
 * Serialized settings for a 2D Toolkit font: the source bmFont asset, material and textures,
 * gradient and layout options, and a reference to its tk2dFontData.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Backend/tk2dFont")]
public class tk2dFont : MonoBehaviour 
{
	public Object bmFont;
	public Material material;
	public Texture texture;
	public Texture2D gradientTexture;
	public bool dupeCaps, flipTextureY;
	public bool manageMaterial;
	public int charPadX;
	public tk2dFontData data;
	public int gradientCount = 1;
	public int targetHeight = 640;
	public float targetOrthoSize = 1.0f;
}
