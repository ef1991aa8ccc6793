/*
 * Serializable per-character font data: corner positions, texture coordinates, optional gradient
 * coordinates and an advance.
 */
using System;

using UnityEngine;

[System.Serializable]
public class tk2dFontChar
{
    public Vector3 p0, p1;			// Position
    public Vector3 uv0, uv1;
    public Vector2[] gradientUv;
    public float advance;
}
