/*
 * Serializable data containers for a level: a Level holds scalar settings plus arrays of
 * LevelRandoms and LevelFloatingRandomsLayers, and each layer pairs a height with its own
 * LevelFloatingRandoms array. These types hold no behavior, only public fields.
 */
using System;
using UnityEngine;

/// <summary>
/// The Serializable attribute lets Unity and .NET serializers store the public fields of these
/// classes.
/// </summary>
[Serializable]
public class LevelRandoms
{
    public string type;

    public float chance;

    public int state;

    public int minHeight;

    public int maxHeight;

    public int minWidth;

    public int maxWidth;

    public float moveRange;

    public float[] normalizedOccurs;
}

[Serializable]
public class LevelFloatingRandomsLayers
{
    public float height;
    public LevelFloatingRandoms[] levelFloatingRandoms;
}

[Serializable]
public class LevelFloatingRandoms
{
    public string type;

    public float chance;

    public int state;

    public int blockWidthCount;

    public int minHeight;

    public int maxHeight;

    public int minWidth;

    public int maxWidth;

    public float minRotate;

    public float maxRotate;

    public float minY;

    public float maxY;

    public float[] normalizedOccurs;

    public float[] syncOccurs;
}

[Serializable]
public class Level
{
    public LevelRandoms[] levelRandoms;

    public LevelFloatingRandomsLayers[] levelFloatingRandomsLayers;

    public int levelExtends;

    public int kmLength;
    
    public float deathFloorHeight;

    public float flagMinHeight;

    public float flagMaxHeight;

    public float flagMinWidth;

    public float flagMaxWidth;

    /// <summary>
    /// With new Level(), every other field starts at zero or null, while this one starts at -1.
    /// </summary>
    public int envId = -1;
}
