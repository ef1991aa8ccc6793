/*
 * Holds a serializable screen size with a scale and reports whether a given pixel size matches it
 * exactly.
 */
using UnityEngine;

[System.Serializable]
public class tk2dCameraResolutionOverride {
    public int width;
    public int height;
    public float scale;

    public bool Match(int pixelWidth, int pixelHeight)
    {
        return (pixelWidth == width && pixelHeight == height);
    }
}
