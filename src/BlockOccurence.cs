/*
 * Pairs an lr of type LevelRandoms with a float position.
 */
using UnityEngine;

public class BlockOccurence {
	
	public LevelRandoms lr;
	public float position;
}
