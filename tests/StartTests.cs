/*
 * Boots a default session and checks it passes the Loader scene into the main scene with no
 * errors, no intro slide, and the HUD at its starting values.
 */
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void StartLoadsTheMainSceneThroughTheIntroAndShowsTheHud()
		{
			using (Session s = new Session())
			{
				Assert.True(s.Logged("[scene] Loader"));
				Assert.True(s.Logged("[scene] LightGiftMain"));
				Assert.Empty(Host.Errors);
				Assert.False(GameObject.Find("/Canvas/tutorial/Slides/Intro"));
				Assert.Contains("[text] Canvas/Suns: 3/3", s.Output);
				Assert.Contains("[text] Canvas/Points: 0", s.Output);
				Assert.Contains("[text] Canvas/FlagProgression: 0", s.Output);
			}
		}
	}
}
