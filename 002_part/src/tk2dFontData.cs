/*
 * Font data component holding line height, glyph and kerning tables, largest width, and material
 * and gradient texture settings.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Backend/tk2dFontData")]
public class tk2dFontData : MonoBehaviour 
{
	public float lineHeight;
	public tk2dFontChar[] chars;
	public tk2dFontKerning[] kerning;
	public float largestWidth;
	
	public Material material;
	public Texture2D gradientTexture;
	public bool textureGradients;
	public int gradientCount = 1;
}
