/*
 * Plays levels through Session command scripts and reads the game's own objects (Game.Sun, the
 * controller, the static Stats and the Blocks lists from Start.Game) to check tutorial slides,
 * flight controls, bounces, checkpoints, level building, deaths, power-ups and counters. Most
 * tests start from Session.SavedAt so they begin at a known level, and the fixed session seed
 * keeps block layouts and random draws repeatable. Several tests end by checking that Host.Errors
 * is empty. The last test reaches private BlockMachine methods through reflection to sample the
 * random level picker directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;
using static Start.Game;

namespace Tests
{
	/// <summary>
	/// Playing: the tutorial, launch and flight, bounces, checkpoints, level generation, death and
	/// restart, power-ups and the stats counters.
	/// </summary>
	public class PlayTests
	{
		/// <summary>
		/// Name of the GameObject holding the tutorial's current slide text.
		/// </summary>
		static string Slide(Session s) { return s.Game.Controller.tutorial.currentTextBox.name; }

		[Fact]
		public void TutorialSlidesComeOnTheGameEventsAndTheMenuReplaysThem()
		{
			// No prefs file exists, so the tutorial runs from its first slide.
			using (Session s = new Session())
			{
				s.Do("tap");
				Assert.Equal("Controls", Slide(s));
				s.Do("wait 5", "tap", "touch");
				Assert.True(s.Logged("Slides/Bounce/Text1: Bounce!"));
				s.Do("wait 5", "tap", "touch Block", "wait 1");
				Assert.Equal("FirstGhost", Slide(s));
				s.Do("wait 5", "tap", "touch WhiteBlock", "touch Block");
				Assert.Equal("SeeFlag", Slide(s));
				// Reads the prefs file itself: no tutorial flag is written to disk before the
				// BirdControl slide, and tuto_birdControlDone is written once it shows.
				Assert.DoesNotContain("tuto_", File.ReadAllText(s.Options.PrefsPath));
				s.Do("wait 5", "tap", "touch WhiteBlock", "wait 4");
				Assert.Equal("BirdControl", Slide(s));
				Assert.Contains("tuto_birdControlDone", File.ReadAllText(s.Options.PrefsPath));
				s.Do("press /Canvas/ControlButton");
				Assert.True(s.Game.Sun.controlled);
				// The time scale is back to 1 after the slide is left by pressing the control
				// button.
				Assert.Equal(1f, Time.timeScale);

				// The menu's Tuto entry restarts the slides at Controls, and the next tap moves on
				// to Bounce.
				s.Do("press FlagButton", "press /Canvas/DeleteProgression/Tuto");
				Assert.Equal("Controls", Slide(s));
				s.Do("tap");
				Assert.Equal("Bounce", Slide(s));
				Assert.Empty(Host.Errors);
			}
		}

		[Fact]
		public void TapLaunchesTheSunHoldBrakesAndDivesWithTheFlamesAndTheCameraFollows()
		{
			using (Session s = new Session(prefs: Session.SavedAt(1)))
			{
				Sun sun = s.Game.Sun;
				AudioManage sound = s.Game.Controller.soundManager;
				// A tap makes the body non-kinematic; within a second the sun is past x 14 and
				// below y 40, with the camera within 3 units of it horizontally.
				s.Do("tap", "wait 1");
				Assert.False(sun.rb.isKinematic);
				Assert.True(sun.transform.position.x > 14f && sun.transform.position.y < 40f);
				Assert.InRange(Camera.main.transform.position.x - sun.transform.position.x, -3f, 3f);

				// Buttons are held straight through Host and time is advanced with Game.Wait: the
				// left button gives the small flame and brakes horizontal speed to within 0.5, and
				// the right button swaps in the big flame.
				Host.MouseButton(0, true);
				s.Game.Wait(0.5f);
				Assert.True(sun.sunPs.isPlaying && sound.FlameAS.isPlaying);
				Assert.InRange(sun.rb.velocity.x, -0.5f, 0.5f);
				Host.MouseButton(1, true);
				s.Game.Wait(0.1f);
				Assert.True(sun.BigFlame.isPlaying && sound.SunPowerFlameAS.isPlaying);
				Assert.False(sun.sunPs.isPlaying);
				// A short hold command ends with every flame effect and flame sound stopped.
				s.Do("hold 0.1");
				Assert.False(sun.BigFlame.isPlaying || sound.SunPowerFlameAS.isPlaying || sound.FlameAS.isPlaying);
				s.Do("hold 1 hard");
				Assert.Contains("[effect] CircleSun/BigFlame on", s.Output);
				Assert.Contains("[sound] PowerFlameSound", s.Output);
				Assert.Contains("[effect] CircleSun/BigFlame off", s.Output);
				Assert.Empty(Host.Errors);
			}
		}

		[Fact]
		public void BouncesAdvanceTheBlockToDarkWithAGhostThenCollectItForAPoint()
		{
			using (Session s = new Session(prefs: Session.SavedAt(26)))
			{
				AudioSource effects = s.Game.Controller.soundManager.EffectsAS;
				// Before the first tap the sun is held, so touch and fall only print a notice;
				// Output holds exactly the echoed commands and those notices.
				s.Do("touch Block", "fall");
				Assert.Equal(new[] { "> touch Block", "the sun is held: it does not move", "> fall", "the sun is held: it does not move" }, s.Output);
				s.Do("tap", "wait 2");
				Assert.False(effects.isPlaying);
				s.Do("touch Block");
				// The first bounce puts the block in state 1, plays the effect sound, shows the
				// control button and gives one second of control time.
				Assert.EndsWith("block state 1", s.Output.Find(l => l.StartsWith("touch: the sun lands on Block")));
				Assert.True(effects.isPlaying);
				Assert.Contains("[text] Canvas/Bounces: 1", s.Output);
				Assert.Contains("[shown] Canvas/ControlButton", s.Output);
				Assert.Equal(1, Stats.blockTouchCount);
				Assert.Equal(1f, s.Game.Sun.currentControlTime);
				for (int i = 2; i <= 7; i++) s.Do("touch Block");
				// Blocks returns IBlock, so the block is cast; a touch count of 7 picks the block
				// the loop kept bouncing on.
				Block block = (Block)Blocks("blocks").Find(b => b.GetBlockType() == "Block" && ((Block)b).GetNumberOfTouched() == 7);
				Assert.Single(block.BlackGhostList);
				// The eighth touch collects the black ghost, which scores one point.
				s.Do("touch Block");
				Assert.Equal(8, block.GetNumberOfTouched());
				Assert.Empty(block.BlackGhostList);
				Assert.Contains("[text] Canvas/Points: 1", s.Output);
				Assert.Equal(1, Stats.blockTouchCount);
				Assert.Empty(Host.Errors);
			}
		}

		[Fact]
		public void AFlagPassedWithPointsTakesTheNextLevelAndItsWorld()
		{
			using (Session s = new Session(prefs: Session.SavedAt(11)))
			{
				GameController gc = s.Game.Controller;
				float floor = GameObject.Find("/StarDust/Floor").transform.position.y;
				// Touching the flag straight after launch, with no bounce, sets state 7 but leaves
				// the target level at 11.
				s.Do("tap", "wait 3", "touch flag");
				Assert.EndsWith("block state 7", s.Output.Find(l => l.StartsWith("touch:")));
				Assert.Equal(11, gc.userTargetLevel);
				s.Do("fall", "wait 9", "tap", "wait 3", "touch Block", "touch flag");
				Assert.Equal(12, gc.userTargetLevel);
				Assert.Contains("[text] Canvas/FlagProgression: 12", s.Output);
				// Waiting loads level 12 in the world logged as Environment 11, and the floor
				// rises by 12 units.
				s.Do("wait 8");
				Assert.Equal(12, gc.currentLevel);
				Assert.Contains("Environment 11", s.Output);
				Assert.Equal(floor + 12f, GameObject.Find("/StarDust/Floor").transform.position.y, 2);
				Assert.Contains(Blocks("blocks"), b => b.GetBlockType() == "RuffGround");
				// Quit writes the reached level to the prefs file as both FlagCount and
				// TargetLevel.
				s.Do("quit");
				string saved = File.ReadAllText(s.Options.PrefsPath);
				Assert.Contains("i\tFlagCount\t12", saved);
				Assert.Contains("i\tTargetLevel\t12", saved);
				Assert.Empty(Host.Errors);
			}
		}

		[Fact]
		public void LevelsAreBuiltFromTheTableRecycledBehindTheSunAndRandomAfterTheStory()
		{
			using (Session s = new Session(prefs: Session.SavedAt(11)))
			{
				List<IBlock> ground = Blocks("blocks");
				// Level 11's ground uses only these four block types, and the Digger has an
				// EmptyFlying block at its same x.
				Assert.All(ground, b => Assert.Contains(b.GetBlockType(), new[] { "Block", "ColoredBlock", "DeathBlock", "Digger" }));
				IBlock digger = ground.Find(b => b.GetBlockType() == "Digger");
				Assert.Contains(Blocks("floatingBlocks"), f => f.GetBlockType() == "EmptyFlying" && f.GetPosition().x == digger.GetPosition().x);
				GameObject first = ground[0].GetRootGO();
				float firstX = first.transform.position.x;
				s.Do("tap", "wait 15");
				Assert.True(Blocks("blocks")[0].GetPosition().x > firstX);
				// Pool keys are prefab names, so the clone suffix is stripped; the first block is
				// either back in its pool and inactive or still ahead of the sun.
				List<GameObject> pool = s.Game.Controller.blockPool.poolLinks[first.name.Replace("(Clone)", "")].list;
				Assert.True(pool.Contains(first) && !first.activeSelf || first.transform.position.x > s.Game.Sun.transform.position.x);
			}
			using (Session s = new Session(prefs: Session.SavedAt(51)))
			{
				// Past the 50 story levels a story id is drawn from 1 to 50 and the progress reads
				// 51/50; a restart keeps the same id.
				int story = s.Game.Controller.GetCurrentStory();
				Assert.InRange(story, 1, 50);
				Assert.Contains("[text] Canvas/FlagProgression: 51/50", s.Output);
				s.Restart();
				Assert.Equal(story, s.Game.Controller.GetCurrentStory());
			}
			using (Session s = new Session(prefs: Session.SavedAt(7)))
			{
				Transform water = Blocks("blocks").Find(b => b.GetBlockType() == "BlockWater").GetRootGO().transform;
				// The water block's height is the sum of its two colliders' heights.
				float height = water.Find("Water").GetComponent<Collider2D>().bounds.size.y + water.Find("WaterFloor").GetComponent<Collider2D>().bounds.size.y;
				Assert.Equal(height, water.GetComponent<BlockWater>().GetHeight(), 2);
			}
			using (Session s = new Session(prefs: Session.SavedAt(24)))
			{
				Transform saw = Blocks("blocks").Find(b => b.GetBlockType() == "SawBlock").GetRootGO().transform;
				// The saw's circle sits at the height of its main part.
				Assert.Equal(saw.Find("Main").position.y, saw.Find("Circle").position.y, 2);
			}
		}

		[Fact]
		public void AFallASideHitBeingStuckOrDrowningCostsALifeAndRebuildsTheCheckpoint()
		{
			using (Session s = new Session(prefs: Session.SavedAt(6, "i\tlives\t9")))
			{
				GameController gc = s.Game.Controller;
				Sun sun = s.Game.Sun;
				// Four ways to die: a fall, a hit on a block's side, resting 6 seconds, and 5.1
				// seconds in water.
				string[][] deaths = { new[] { "fall" }, new[] { "touch BasicBlock side" }, new[] { "rest 6" }, new[] { "touch BlockWater", "wait 5.1" } };
				for (int i = 0; i < deaths.Length; i++)
				{
					s.Do("tap", "wait 1");
					s.Do(deaths[i]);
					Assert.False(sun.alive);
					Assert.True(gc.OverGO.activeSelf);
					// Each death costs one of the 9 saved suns, so the text reads 8/3, 7/3, 6/3,
					// then 5/3.
					Assert.Equal((8 - i) + "/3", gc.sunsText.text);
					s.Do("wait 9");
					// After the wait the sun is alive again, kinematic and placed at the x of the
					// flag block, still on level 6.
					Assert.True(sun.alive && sun.rb.isKinematic);
					IBlock start = Blocks("blocks").Find(b => b.GetFlag() != null);
					Assert.Equal(start.GetPosition().x, sun.transform.position.x, 2);
					Assert.Equal(6, gc.currentLevel);
				}
				Assert.Empty(Host.Errors);
			}
		}

		[Fact]
		public void PowerUpsAndZonesActOnTheSun()
		{
			using (Session s = new Session(prefs: Session.SavedAt(8)))
			{
				Sun sun = s.Game.Sun;
				s.Do("tap", "wait 1", "touch Feather");
				Assert.True(sun.FeatherOn);
				// The feather sets gravity to 0.1; 15.5 seconds later it is off and gravity is
				// back to 1.
				Assert.Equal(0.1f, sun.rb.gravityScale, 3);
				s.Do("wait 15.5");
				Assert.False(sun.FeatherOn);
				Assert.Equal(1f, sun.rb.gravityScale);

				s.Do("touch Block");
				Assert.Equal(1f, sun.currentControlTime);
				// Control mode sets gravity to 0 and holding spends control time; touching a
				// BasicBlock gives no control button, and tapping the bird ends control.
				s.Do("press /Canvas/ControlButton");
				Assert.True(sun.controlled);
				Assert.Equal(0f, sun.rb.gravityScale);
				s.Do("hold 0.5");
				Assert.InRange(sun.currentControlTime, 0.1f, 0.9f);
				s.Do("touch BasicBlock");
				Assert.DoesNotContain("[shown] Canvas/ControlButton", s.Output);
				s.Do("tap Bird");
				Assert.False(sun.controlled);
				Assert.Equal(1f, sun.rb.gravityScale);
			}
			using (Session s = new Session(prefs: Session.SavedAt(7)))
			{
				Sun sun = s.Game.Sun;
				s.Do("tap", "wait 1", "touch SpeedArrowUP");
				float vy = sun.rb.velocity.y;
				s.Do("wait 0.5");
				// After the up arrow the vertical speed falls by at most 2 over half a second, and
				// water brings the speed below 0.5.
				Assert.InRange(sun.rb.velocity.y, vy - 2f, vy);
				s.Do("touch BlockWater", "wait 0.5");
				Assert.True(sun.rb.velocity.magnitude < 0.5f);
			}
			using (Session s = new Session(prefs: Session.SavedAt(26)))
			{
				Sun sun = s.Game.Sun;
				s.Do("tap", "wait 1", "touch Back", "wait 2");
				Assert.True(sun.BackOn);
				// The Back power-up sends the sun to negative x and is off 10.5 seconds after the
				// touch.
				Assert.True(sun.rb.velocity.x < 0f);
				s.Do("wait 8.5");
				Assert.False(sun.BackOn);
			}
			using (Session s = new Session(prefs: Session.SavedAt(48)))
			{
				Sun sun = s.Game.Sun;
				s.Do("tap", "wait 1", "touch GlowingBall");
				// Picks the ball within 3 units of the sun, which must have pushed the sun more
				// than 5 units away a second later.
				IBlock ball = Blocks("floatingBlocks").Find(b => b.GetBlockType() == "GlowingBall" && Mathf.Abs(b.GetPosition().x - sun.transform.position.x) < 3f);
				s.Do("wait 1");
				Assert.True(((Vector2)sun.transform.position - ball.GetPosition()).magnitude > 5f);
				Assert.Empty(Host.Errors);
			}
		}

		[Fact]
		public void StatsCountersAreLoadedCountedAndSaved()
		{
			string[] counts = { "i\tBlockTouchCount\t7", "i\tHouseCount\t3", "i\tAntennaCount\t4", "i\tFlyingCount\t5", "i\tHalfpipeCount\t6" };
			using (Session s = new Session(prefs: Session.SavedAt(20, counts)))
			{
				// Saved counters are loaded at boot; touching the house stack takes houses from 3
				// to 4 and bounces from 7 to 8, with no house achievement below 25.
				Assert.Equal(4, Stats.antennaCount);
				s.Do("tap", "wait 20", "touch House1 stack");
				Assert.Equal(4, Stats.houseCount);
				Assert.Equal(0, Stats.ach25House);
				Assert.Equal(8, Stats.blockTouchCount);
				Assert.Contains("[text] Canvas/Bounces: 8", s.Output);
				s.Restart();
				// After the restart the counted values come back from the prefs file.
				Assert.Equal(new[] { 8, 4, 4, 5, 6 }, new[] { Stats.blockTouchCount, Stats.houseCount, Stats.antennaCount, Stats.flyingCount, Stats.halfpipeCount });
			}
			using (Session s = new Session(prefs: Session.SavedAt(35, "i\tHalfpipeCount\t24")))
			{
				s.Do("tap", "wait 1", "touch HalfPipe TriangleLeft");
				// The 25th halfpipe touch sets its achievement to 1.
				Assert.Equal(25, Stats.halfpipeCount);
				Assert.Equal(1, Stats.ach25Halfpipe);
			}
		}

		[Fact]
		public void HintsSavedAsNotSeenStillShowAndASeenOneDoesNotComeBackAtTheNextStart()
		{
			// Hint flags saved as 0 count as not seen, so the PowerFlame hint shows; once it is
			// seen, the restart does not bring it back.
			using (Session s = new Session(prefs: Session.SavedAt(5, "i\ttuto_birdControlDone\t0", "i\ttuto_powerFlameDone\t0")))
			{
				s.Do("tap", "wait 1", "touch Conveyor");
				Assert.Equal("PowerFlame", Slide(s));
				s.Do("hold 1 hard");
				s.Restart();
				s.Do("tap", "wait 1", "touch Conveyor");
				Assert.False(s.Logged("PowerFlame/Text1"));
			}
		}

		[Fact]
		public void ChanceBucketsDrawTheLevelTypesInTheirTableShares()
		{
			using (Session s = new Session())
			{
				BlockMachine bm = GameObject.Find("BlockMachine").GetComponent<BlockMachine>();
				bm.currentLvlInfo = GameStory.gameStory[0];
				// Builds the chance buckets from the first story level, then GetRandom is drawn
				// 4000 times.
				typeof(BlockMachine).GetMethod("InitOccurs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bm, null);
				MethodInfo draw = typeof(BlockMachine).GetMethod("GetRandom", BindingFlags.Instance | BindingFlags.NonPublic);
				int last = 0;
				// Invoke returns object, so == compares references; a quarter of 4000 is 1000, and
				// a binomial deviation of about 27 makes the allowed 80 almost three of them.
				for (int i = 0; i < 4000; i++)
					if (draw.Invoke(bm, null) == bm.currentLvlInfo.levelRandoms[2]) last++;
				// Level 1: 0.5, 0.25 and 0.25 give a 2:1:1 mix, so the last one a quarter.
				Assert.InRange(last, 920, 1080);
			}
		}
	}
}
