using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>
	/// The prefab assets the editor would hold: one block prefab for every
	/// type string of GameStory.cs plus BigBlock, each named exactly as its type, and the Flag,
	/// BlackGhost, the two city backgrounds and the BlockPool prefab. Each hierarchy holds only what
	/// the scripts look up (Find paths, child indices, components) and the inspector values they
	/// dereference; art is blank. A block's Main is 0.01 x 0.01 units at
	/// scale 1 and the scripts scale it to the block's width and height.
	/// </summary>
	public sealed class Prefabs
	{
		/// <summary>
		/// Layer "Block" (sun side hits kill) and the deadly layer (any sun hit kills).
		/// </summary>
		public const int BlockLayer = 8, DeadlyLayer = 10;

		/// <summary>
		/// Copies of each block type in the pool, as the BlockPool inspector default.
		/// </summary>
		public const int PoolQty = 16;

		public GameObject Flag, BlackGhost, City1, City2, Pool;

		readonly List<GameObject> blocks = new List<GameObject>();

		public static Prefabs Create()
		{
			Prefabs p = new Prefabs();
			using (Host.PrefabScope())
			{
				p.BuildBlocks();
				p.Flag = BuildFlag();
				p.BlackGhost = BuildBlackGhost();
				p.City1 = BuildCity("City1", new Color(0.35f, 0.35f, 0.45f, 1f));
				p.City2 = BuildCity("City2", new Color(0.2f, 0.2f, 0.3f, 1f));
				p.Pool = p.BuildPool();
			}
			return p;
		}

		// ------------------------------------------------------------ helpers

		/// <summary>
		/// The prefab root named as the type string, with the block class on it.
		/// </summary>
		GameObject Root(string type, Type blockClass, params Type[] more)
		{
			GameObject root = new GameObject(type, blockClass);
			foreach (Type t in more) root.AddComponent(t);
			blocks.Add(root);
			return root;
		}

		/// <summary>
		/// The collider whose bounds give the block size: blank 0.01-unit sprite and box.
		/// </summary>
		static GameObject Body(GameObject parent, string name = "Main", int layer = BlockLayer)
		{
			return Shape(name, parent, false, layer);
		}

		/// <summary>
		/// A part the sun can hit (a switch), laid out in the 0.01-unit space of its scaled parent.
		/// </summary>
		static GameObject Part(string name, GameObject parent, float x, float y, float sx, float sy, bool trigger = false, int layer = BlockLayer)
		{
			GameObject go = Shape(name, parent, trigger, layer);
			Place(go, x, y, sx, sy);
			return go;
		}

		static GameObject Place(GameObject go, float x, float y, float sx, float sy)
		{
			go.transform.localPosition = new Vector3(x, y, 0f);
			go.transform.localScale = new Vector3(sx, sy, 1f);
			return go;
		}

		static GameObject Pic(string name, GameObject parent)
		{
			GameObject go = Node(name, parent);
			Sprite(go);
			return go;
		}

		static GameObject Animated(GameObject go)
		{
			Animator(go);
			return go;
		}

		static ForceZone Zone(GameObject go, float angle)
		{
			ForceZone z = go.AddComponent<ForceZone>();
			z.angle = angle;
			return z;
		}

		/// <summary>
		/// A colour of the given hue (0..1), saturation and value, opaque.
		/// </summary>
		static Color Hsv(float h, float s, float v)
		{
			h = (h % 1f + 1f) % 1f * 6f;
			int i = (int)h;
			float f = h - i, p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
			switch (i)
			{
				case 0: return new Color(v, t, p, 1f);
				case 1: return new Color(q, v, p, 1f);
				case 2: return new Color(p, v, t, 1f);
				case 3: return new Color(p, q, v, 1f);
				case 4: return new Color(t, p, v, 1f);
				default: return new Color(v, p, q, 1f);
			}
		}

		// ------------------------------------------------------------ blocks

		void BuildBlocks()
		{
			GameObject r, m;

			// Block: Main must stay child 0 (BlackGhost walks on transform.root.GetChild(0)).
			r = Root("Block", typeof(Block));
			Animated(Body(r));
			Node("Drawings", r);
			GameObject window = Node("WindowBlock", r);
			Animated(Pic("Glow", window)).AddComponent<WindowGlow>();
			UI("Canvas", r);

			r = Root("ColoredBlock", typeof(ColoredBlock));
			ColoredBlock colored = r.GetComponent<ColoredBlock>();
			colored.BlockColors = new BlockColor[18];
			for (int i = 0; i < colored.BlockColors.Length; i++)
			{
				float hue = i / 18f;
				colored.BlockColors[i] = new BlockColor
				{
					BlockColorBase = Hsv(hue, 0.55f, 0.95f),
					BlockDrawing1 = Hsv(hue, 0.75f, 0.65f),
					BlockDrawing2 = Hsv(hue + 0.5f, 0.6f, 0.85f)
				};
			}
			m = Animated(Body(r));
			for (int i = 1; i <= 4; i++) Place(Pic("Drawing" + i, m), -0.00375f + 0.0025f * (i - 1), 0.0035f, 0.2f, 0.05f);
			for (int i = 1; i <= 3; i++) Place(Pic("Theeth" + i, m), -0.002f + 0.002f * (i - 1), -0.002f, 0.15f, 0.1f);
			foreach (string side in new[] { "Left", "Right" })
			{
				GameObject eye = Place(Pic(side + "Eye", m), side == "Left" ? -0.002f : 0.002f, 0.001f, 0.2f, 0.2f);
				GameObject inner = Place(Pic("in" + side, eye), 0f, 0f, 0.6f, 0.6f);
				Place(Pic("Under" + side, inner), 0f, -0.002f, 1f, 0.5f);
			}

			r = Root("BasicBlock", typeof(BasicBlock));
			m = Body(r);
			Place(Node("TriangleGrass", m), 0f, 0.005f, 1f, 0.1f);
			Node("Drawings", r);
			UI("Canvas", r);

			r = Root("WhiteBlock", typeof(WhiteBlock));
			Body(r);
			Animated(Node("Drawings", r));

			// Floating power-up: Main is the catch trigger (FeatherTouch), hidden once caught.
			r = Root("Feather", typeof(Feather));
			Animated(Shape("Main", r, true, BlockLayer)).AddComponent<FeatherTouch>();
			Particles("FeatherParticles", r);

			// RuffOff is both a drawing and the switch that lights the block.
			r = Root("RuffGround", typeof(RuffGround), typeof(Animator));
			m = Body(r);
			Place(Node("LightTriangle", m), 0f, 0.005f, 1f, 0.1f);
			Node("Ruff", r);
			Node("Ruff2", r);
			Shape("RuffOff", r, false, BlockLayer);

			// DeathBlock: Main is an ordinary block (level 46 is made of them); Floor is drawn.
			r = Root("DeathBlock", typeof(DeathBlock));
			Body(r);
			Pic("Floor", r);

			// Water: trigger named "Water" (Sun.cs checks the name) and the solid "WaterFloor".
			r = Root("BlockWater", typeof(BlockWater));
			Shape("Water", r, true, BlockLayer).AddComponent<BlockWater_Water>();
			Shape("WaterFloor", r, false, BlockLayer).AddComponent<BlockWater_Floor>();
			r.GetComponent<BlockWater>().WaterPS = Particles("WaterParticles", r);

			r = Root("BlackBlock", typeof(BlackBlock), typeof(Animator));
			Body(r, "block");

			// FlyingWhite state 0 and EmptyFlying keep Main's prefab height (SetScale gets
			// Main's own y scale): the table's 450 x 350.
			r = Root("FlyingWhite", typeof(FlyingWhite));
			m = Place(Body(r), 0f, 0f, 450f, 350f);
			Node("Triangle", m);
			Node("In", r);

			foreach (string t in new[] { "WhiteSnow", "IceCube", "IceCube2", "IceCube3", "IceCube4", "IceCube5" })
				Body(Root(t, typeof(WhiteSnow)));

			r = Root("Column", typeof(Column), typeof(Animator));
			m = Body(r);
			Part("Column", m, 0f, 0.005f, 0.3f, 0.1f);
			Node("Drawings", r);

			foreach (string t in new[] { "FlyingCube", "FlyingCube2" })
				Animated(Body(Root(t, typeof(FlyingCube))));

			Body(Root("Pine", typeof(BlockPine)), "Log");

			r = Root("WallBlock4", typeof(WallBlock4), typeof(Animator));
			Body(r);
			Node("Eye1", r);

			r = Root("Bank", typeof(Bank));
			Body(r);
			Animated(Node("Drawings", r));

			r = Root("MovingWall", typeof(MovingWall));
			Animated(Node("wall", Body(r)));

			r = Root("RedBlock", typeof(RedBlock), typeof(Animator));
			Body(r, "redblock");
			Node("Drawings", r);

			// Only one of Main, Main2, Main3 is active, chosen by the state.
			r = Root("WallBlock3", typeof(WallBlock3));
			Body(r);
			Body(r, "Main2");
			Animated(Body(r, "Main3"));

			// Main's child 0 is the angle arrow: a collider on layer 8 until it is touched twice.
			r = Root("BlockAngle", typeof(BlockAngle));
			r.GetComponent<BlockAngle>().TouchedColor = new Color(1f, 0.85f, 0.3f, 1f);
			m = Body(r);
			Part("Angle", m, 0f, 0.0055f, 1f, 1f);

			// Dome: Main's children 8, 9, 10 are the three antennas, each lit by its child 0.
			r = Root("Dome", typeof(Dome), typeof(Animator));
			r.GetComponent<Dome>().Antenna = Clip("Antenna");
			m = Body(r);
			for (int i = 0; i < 8; i++) Node("Decor" + i, m);
			string[] antennas = { "CircleAntenna", "CircleAntenna2", "CircleAntenna3" };
			for (int i = 0; i < antennas.Length; i++)
				Pic("Light", Part(antennas[i], m, -0.003f + 0.003f * i, 0.0055f, 0.1f, 0.1f));

			// Conveyor teeth: colliders whose layer the block toggles (Default/Block).
			r = Root("Conveyor", typeof(Conveyor));
			m = Body(r);
			for (int i = 1; i <= 3; i++) Part("Top (" + i + ")", m, -0.003f + 0.003f * (i - 1), 0.0055f, 0.2f, 0.1f, false, 0);

			Place(Body(Root("EmptyFlying", typeof(EmptyFlying))), 0f, 0f, 450f, 350f);

			r = Root("FlyingFace", typeof(FlyingFace), typeof(Animator));
			FlyingFace face = r.GetComponent<FlyingFace>();
			face.White = Color.white;
			face.Black = Color.black;
			m = Body(r);
			GameObject head = Part("CircleNEW512", m, 0f, 0f, 0.5f, 0.5f);
			Node("Glow", Pic("ThirdEyeTop", head));
			Particles("Particle System", head);
			Node("Glow", head);
			Node("Mouth", head);
			Pic("256Gradient", m);

			// LightCube: touching it bursts the explosion particles (inspector reference).
			r = Root("LightCube", typeof(LightCube));
			Body(r);
			r.GetComponent<LightCube>().explosion = Particles("Explosion", r);

			Animated(Body(Root("LightSpark", typeof(LightSpark))));

			r = Root("RedDown", typeof(RedDown));
			m = Animated(Body(r));
			Place(Node("Eye1", m), -0.002f, 0.002f, 0.2f, 0.2f);
			Place(Node("Eye2", m), 0.002f, 0.002f, 0.2f, 0.2f);

			r = Root("Roger", typeof(Roger), typeof(Animator));
			m = Body(r);
			string[] switches = { "Switch", "Switch1", "Switch2", "Switch3" };
			for (int i = 0; i < switches.Length; i++) Part(switches[i], m, -0.00375f + 0.0025f * i, 0.0055f, 0.15f, 0.1f);

			r = Root("RotationDoor", typeof(RotationDoor));
			Node("Bar", Body(r));

			// SawBlock moves Main/Circle up to the root in its Awake.
			r = Root("SawBlock", typeof(SawBlock));
			Animated(Pic("Circle", Body(r)));

			Body(Root("ShiftSquare", typeof(ShiftSquare), typeof(Animator)));

			// Arrows: Main is a force-zone trigger pushing right, back (left) or up.
			Zone(Shape("Main", Root("SpeedArrow", typeof(SpeedArrow), typeof(Animator)), true, BlockLayer), 0f);
			Zone(Shape("Main", Root("SpeedArrowBack", typeof(SpeedArrow), typeof(Animator)), true, BlockLayer), 180f);
			Zone(Shape("Main", Root("SpeedArrowUP", typeof(SpeedArrowUP), typeof(Animator)), true, BlockLayer), 90f);

			// Cave1 and WallBlock2 use state 10, the mirrored wall.
			foreach (string t in new[] { "WallBlock", "Cave1", "WallBlock2" })
				Body(Root(t, typeof(WallBlock)));

			// Wolf: the switch forwards its own contacts to the block (SwitchCollision).
			r = Root("Wolf", typeof(Wolf), typeof(Animator));
			m = Body(r);
			Place(Node("Drawings", m), 0f, 0f, 1f, 1f);
			Part("Switch", m, 0f, 0.0055f, 0.3f, 0.1f).AddComponent<SwitchCollision>();

			Body(Root("DisturbingDiamond", typeof(DisturbingDiamond)));
			Body(Root("DoorPit", typeof(DoorPit)));
			Body(Root("Esse", typeof(Esse)));
			Body(Root("FlyingIceCube", typeof(FlyingIceCube), typeof(Animator)));
			Body(Root("FlyingSaucer", typeof(FlyingSaucer)));

			// House1: hitting the chimney stack lights the door (its child 0).
			r = Root("House1", typeof(House1));
			m = Body(r, "Log");
			Part("stack", m, 0.003f, 0.006f, 0.1f, 0.2f);
			Pic("Light", Place(Node("Door", m), 0f, -0.003f, 0.1f, 0.1f));

			// LightPalms: the palms play the harp when the sun passes through them.
			r = Root("LightPalms", typeof(LightPalmsBlock));
			m = Body(r);
			for (int i = 0; i < 3; i++)
			{
				GameObject palm = Animated(Part("Palm" + (i + 1), m, -0.003f + 0.003f * i, 0.0075f, 0.2f, 0.5f, true));
				palm.AddComponent<Harp>();
			}

			Body(Root("Passage", typeof(Passage)));

			r = Root("PiramydBlock", typeof(PiramydBlock));
			Animated(Body(r));
			Animated(Body(r, "Main2"));

			r = Root("Slope", typeof(Slope), typeof(Animator));
			Part("Switch", Body(r), 0f, 0.0055f, 0.3f, 0.1f);

			Animated(Body(Root("SqueezBlock", typeof(SqueezBlock))));

			// Back: Main is the catch trigger (BackTouch); the burst plays at the root.
			r = Root("Back", typeof(Back));
			Animated(Shape("Main", r, true, BlockLayer)).AddComponent<BackTouch>();
			Particles("ExplosionParticles", r);

			Body(Root("ClimbBlock", typeof(ClimbBlock)));
			Body(Root("Digger", typeof(Digger)));

			r = Root("ElevatorBlock", typeof(ElevatorBlock));
			m = Animated(Body(r));
			Node("Glow", Node("LightTriangle", Node("Plate", m)));

			// FlyingSquare: a hit on Main sets the root animator's Fly bool.
			r = Root("FlyingSquare", typeof(FlyingSquare), typeof(Animator));
			Body(r).AddComponent<FlyingSquareFlyTrigger>();

			// GlowingBall: SetScale gives Main the covered width / 100, so the ball is 1 unit
			// wide at scale 1; a wider trigger field pushes the sun away.
			r = Root("GlowingBall", typeof(GlowingBall));
			m = Animated(Pic("Main", r));
			m.AddComponent<CircleCollider2D>().radius = 0.5f;
			m.layer = BlockLayer;
			Particles("Explosion", m);
			GameObject field = Place(Node("Field", m), 0f, 0f, 2f, 2f);
			field.AddComponent<CircleCollider2D>().isTrigger = true;
			field.AddComponent<GlowingBallTrigger>();

			r = Root("Grid", typeof(Grid), typeof(Animator));
			m = Body(r);
			Part("Switch", m, 0f, 0.0055f, 0.3f, 0.1f);
			for (int i = 1; i <= 3; i++) Animated(Place(Node("Square" + i, m), -0.003f + 0.003f * (i - 1), 0f, 0.2f, 0.2f));

			// HalfPipe: the two edge triangles light their borders when hit (HalfPipeTouch).
			r = Root("HalfPipe", typeof(HalfPipe));
			m = Body(r, "Log");
			Part("TriangleLeft", m, -0.0045f, 0.0065f, 0.1f, 0.3f).AddComponent<HalfPipeTouch>();
			Part("TriangleRight", m, 0.0045f, 0.0065f, 0.1f, 0.3f).AddComponent<HalfPipeTouch>();
			Node("LightBorderLeft", m);
			Node("LightBorderRight", m);
			Place(Node("Eye1", m), 0f, 0f, 0.2f, 0.2f);

			// Jump blocks: an upward force zone over Main's top.
			foreach (string t in new[] { "JumpBlock", "JumpBlock2" })
				Zone(Part("Jump", Body(Root(t, typeof(JumpBlock))), 0f, 0.01f, 1f, 1f, true), 90f);

			// Lava kills on any hit (layer 10); level 35 is lava under flying saucers.
			Body(Root("Lava", typeof(Lava)), "Main", DeadlyLayer);

			r = Root("LightBeams", typeof(LightBeams));
			Body(r);
			Node("Drawings", r);

			// Mountain: the touch colliders are children of Observatory/Observatory2, whose names
			// MountainBlock compares with the hit collider's parent.
			r = Root("Mountain", typeof(MountainBlock), typeof(Animator));
			m = Body(r);
			Part("Touch", Animated(Place(Node("Observatory", m), -0.0025f, 0.0055f, 0.2f, 0.2f)), 0f, 0f, 1f, 1f);
			Part("Touch", Animated(Place(Node("Observatory2", m), 0.0025f, 0.0055f, 0.2f, 0.2f)), 0f, 0f, 1f, 1f);

			// Moving blocks: the root body is moved with MovePosition, so it is kinematic.
			foreach (string t in new[] { "MovingBlock", "MovingBlock2" })
			{
				r = Root(t, typeof(MovingBlock), typeof(Rigidbody2D));
				Rigidbody2D body = r.GetComponent<Rigidbody2D>();
				body.isKinematic = true;
				body.gravityScale = 0f;
				Body(r);
			}

			// MultiBlock: every child of Log is a breakable fragment with a child 0.
			r = Root("MultiBlock", typeof(MultiBlock));
			m = Body(r, "Log");
			for (int i = 0; i < 6; i++)
			{
				GameObject frag = Part("Frag" + (i + 1), m, -0.0033f + 0.0033f * (i % 3), i < 3 ? 0.0025f : -0.0025f, 0.33f, 0.5f, false, 0);
				frag.AddComponent<MultiBlock_Frag>();
				Node("Light", frag);
			}
			Node("Jump", Node("Top", r));
			Node("Top2", r);
			Particles("Explosion", r);

			Body(Root("BigBlock", typeof(BigBlock)));
		}

		// ------------------------------------------------------------ the others

		/// <summary>
		/// Flag: sprite (its height is read in Awake) and child 0 / child 0 = the level Text.
		/// </summary>
		static GameObject BuildFlag()
		{
			GameObject flag = new GameObject("Flag", typeof(Flag), typeof(Animator));
			Sprite(flag);
			Label("Text", UI("Canvas", flag, typeof(Canvas)));
			return flag;
		}

		/// <summary>
		/// BlackGhost: child 0 the flag it carries, child 1 the lit flag with its light line.
		/// </summary>
		static GameObject BuildBlackGhost()
		{
			GameObject ghost = new GameObject("BlackGhost", typeof(BlackGhost), typeof(Animator));
			Node("LocalFlag", ghost);
			GameObject arrived = Node("LocalFlagArrived", ghost, typeof(LineRenderer), typeof(LineLight));
			arrived.GetComponent<LineLight>().MySortingLayer = "Default";
			return ghost;
		}

		/// <summary>
		/// City background building: a sprite with five chimneys (its first five children).
		/// </summary>
		static GameObject BuildCity(string name, Color color)
		{
			GameObject city = new GameObject(name, typeof(CityBlock));
			Sprite(city).color = color;
			for (int i = 0; i < 5; i++) Place(Pic("Chimney" + (i + 1), city), -0.004f + 0.002f * i, 0.0055f, 0.08f, 0.1f);
			return city;
		}

		GameObject BuildPool()
		{
			GameObject go = new GameObject("BlockPool", typeof(BlockPool));
			BlockPool pool = go.GetComponent<BlockPool>();
			pool.blockPrefabs = new PoolBlockItem[blocks.Count];
			for (int i = 0; i < blocks.Count; i++)
				pool.blockPrefabs[i] = new PoolBlockItem { blockPrefab = blocks[i], qty = PoolQty };
			pool.ghostPrefab = BlackGhost;
			pool.flagPrefab = Flag;
			pool.qtyGhost = 8;
			pool.qtyFlag = 5;
			return go;
		}
	}
}
