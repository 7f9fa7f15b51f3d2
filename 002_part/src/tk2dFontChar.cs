/*
 * Serializable per-glyph record holding positions p0 and p1, texture coordinates, gradient UVs and
 * advance.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontChar 
{
	public Vector3 p0, p1;
	public Vector3 uv0, uv1;
	public Vector2[] gradientUv;
	public float advance;
}
