/*
 * Groups three serializable Unity colors: one base color and two drawing colors.
 */
using UnityEngine;

[System.Serializable]
public class BlockColor
{
    public Color BlockColorBase;
    public Color BlockDrawing1;
    public Color BlockDrawing2;
}
