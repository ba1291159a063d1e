using UnityEngine;

/// <summary>
/// The level tables. The static constructor in GameStory.cs fills gameStoryFull and gameStoryDemo;
/// GameController writes gameStory, the full table expanded by levelExtends, and plays from it.
/// </summary>
public static partial class GameStory {

	public static Level[] gameStory;
	public static Level[] gameStoryFull;
	public static Level[] gameStoryDemo;
}
