/*
 * Pairs an lr of type LevelFloatingRandoms with a float position.
 */
using UnityEngine;

public class BlockFloatingOccurence {
	
	public LevelFloatingRandoms lr;
	public float position;
}
