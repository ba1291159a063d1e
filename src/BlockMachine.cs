/*
 * Generates a side-scrolling world of pooled ground blocks, floating blocks above them and two
 * parallax background layers, all laid out left to right by x cursors. Boot must run first to bind
 * the pools, the sun and the lists; Reset then measures the camera and fills the screen. Each
 * FixedUpdate does at most one unit of work: it culls blocks behind the sun, then adds one ground
 * block or tops up a background layer. Level content comes from the current Level: ground and
 * floating types are drawn from 20-slot weighted tables, and scheduled occurrences fire once the
 * normalized distance travelled passes their position. Level changes run MoveOut, then
 * MoveOutDone, then MoveIn, each chained by a delayed call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
 
public class BlockMachine : MonoBehaviour {

	public GameObject blockPrefab;

	public GameObject bgBlockPrefab1;
	public int          bg1qty              = 20;
	/// <summary>
	/// Per background layer, a {min, max} pair for the random width drawn in GetBgBlock; the first
	/// index is the layer.
	/// </summary>
	public float[][]    randomWidthLimitsBG = new [] { new float[] { 1000f, 3000f }, new float[] { 1000f, 4000f } };
	public float[][]    randomHeightLimitsBG = new [] { new float[] { 500f, 3000f }, new float[] { 600f, 5000f } };
	
	public GameObject bgBlockPrefab2;
	public int          bg2qty              = 20;
	
	public float        cleanUpXLimit       = 120f;
	/// <summary>
	/// Lower bound on how far behind the sun blocks are culled; Cleanup uses whichever of this and
	/// cleanUpXLimit reaches further left.
	/// </summary>
	private float       cleanUpXLimitAuto   = 120f;
	
	public float        startWorldEndBlockPos   = -100f;
	public Vector2      startWorldEndBlockSize  =  new Vector2( 15000f, 15000f );
	
	/// <summary>
	/// Per-layer distance behind the sun past which background blocks are returned to their pool;
	/// InitBackground also starts each layer's cursor this far behind the sun.
	/// </summary>
	public float[]    cleanUpXLimitBg     = new float[] { 100f, 200f };
	
	public GameObject flagPrefab;
	public GameObject[] blockPrefabs;
	private Dictionary<string, PoolSystem> poolLinks = new Dictionary<string, PoolSystem>();
	private PoolSystem poolGhosts;

	public float randomBounceMin;
	public float randomBounceMax;
	public float randomSkipWidthMin;
	public float randomSkipWidthMax;
	
	private IBlock startWorldEndBlock;
	
	/// <summary>
	/// Right edge to which each background layer is filled, measured at that layer's own camera
	/// depth in FixPositions.
	/// </summary>
	private Vector3[] endBgPos = new Vector3[2];

	private List<IBlock> blocks;
	private List<IBlock> floatingBlocks;
	private List<GameObject>[] bgBlocks = new List<GameObject>[2];
	
	/// <summary>
	/// Next free x for each background layer; AddBgBlock advances it by each block's full width.
	/// </summary>
	private float[] xCursorBg = new float[2];
	public float[] backgroundZ = new float[]{ 10f, 30f };
	/// <summary>
	/// Next free x for ground blocks; every placement moves it to the right edge of the new block.
	/// </summary>
	private float xCursor = 0f;
	/// <summary>
	/// Width placed since the current level's tables were loaded; getNormalizedKmPos turns it into
	/// the value that occurrence positions are compared with.
	/// </summary>
	private float levelTraveledDist = 0f;
	/// <summary>
	/// Width accumulated for the current block and reported to the game controller; it is reset to
	/// zero after each report.
	/// </summary>
	private float distance = 0f;
	public Level currentLvlInfo;

	/// <summary>
	/// Weighted table with 20 slots: each slot holds a levelRandoms index plus one, so drawing a
	/// random slot picks a type in proportion to its chance.
	/// </summary>
	private int[] chancesIndex = new int[ 20 ];
	private int[] chancesFloatingIndex = new int[ 20 ];
	/// <summary>
	/// Scheduled ground occurrences sorted by position; an entry is nulled once it is used, so it
	/// fires only once.
	/// </summary>
	private BlockOccurence[] occursIndex;
	private BlockFloatingOccurence[] occursFloatingIndex;
	/// <summary>
	/// Floating entries tied to a ground occurrence: they fire when lastBlockNormOccur equals their
	/// position exactly.
	/// </summary>
	private BlockFloatingOccurence[] occursFloatingSyncIndex;

	/// <summary>
	/// Per floating layer, how many more ground blocks must be placed before the queued floating
	/// block is laid over them; AddItem places no flag while layer 0 is above zero.
	/// </summary>
	private int[]	   floatingLayersBlockCount;
	private float[]	  floatingLayersStartX;
	/// <summary>
	/// Per layer, a floating block that has been taken from the pool and kept inactive until its
	/// span of ground blocks is complete.
	/// </summary>
	private IBlock[]	queuedFloating;
	/// <summary>
	/// Vertical gap left between the top of the highest ground block under a floating block and
	/// that block's bottom.
	/// </summary>
	private float spaceOnTop = 0.11f;

	/// <summary>
	/// Left edge of the most recently added ground block, which becomes the start x of a newly
	/// queued floating span.
	/// </summary>
	private float lastBlockXPos = 0f;
	/// <summary>
	/// Position of the ground occurrence that produced the last block, or 0 if that block was
	/// random.
	/// </summary>
	private float lastBlockNormOccur = 0f;

	/// <summary>
	/// Set while the start flag is still to be placed; it changes the block state in GetNormalBlock
	/// and the path AddItem takes.
	/// </summary>
	private bool startFlag = false;
	/// <summary>
	/// Occurrence lookups return nothing until this is set, so nothing scheduled fires before the
	/// first flag.
	/// </summary>
	private bool firstFlagAdded = false;
	/// <summary>
	/// While set, FixedUpdate does no generation or culling.
	/// </summary>
	private bool pauseCheck = false;

	public float defaultFloorPosition = -5.4f;

	private BlockPool blockPool;
 	private IBlock startBlock = null;

	private GameObject sun;

	private Sun sunLogic;

	private GameController gameController;

	private PoolSystem[] bgPoolSystem = new PoolSystem[2];
	private int frameCount = 0;

	private Flag previousFlag;

	/// <summary>
	/// Orders occurrences by ascending position, so GetOccurence meets the earliest due entry
	/// first.
	/// </summary>
	private static int SortByPosition(BlockOccurence o1, BlockOccurence o2)
	{
		return o1.position.CompareTo(o2.position);
	}

	/// <summary>
	/// Camera-derived bounds recomputed every frame by FixPositions; generation fills ground blocks
	/// up to endPos.x.
	/// </summary>
	public Vector3 startPos;
	public Vector3 endPos;
	public Vector3 blockStartUpdate;
	public Vector3 blockEndUpdate;

	/// <summary>
	/// Must run before Reset, because InitScreen and every generation path use the pools, the sun
	/// and the lists bound here.
	/// </summary>
	public void Boot() {
		GameObject pool = GameObject.Find("BlockPool");
		blockPool = pool.GetComponent<BlockPool>();
		poolLinks = pool.GetComponent<BlockPool>().poolLinks;
		poolGhosts = pool.GetComponent<BlockPool>().poolGhosts;
		
		sun = GameObject.Find("CircleSun");
		sunLogic = sun.GetComponent<Sun>();
		
		blocks = new List<IBlock>();
		floatingBlocks = new List<IBlock>();
		
		bgBlocks[0] = new List<GameObject>();
		bgBlocks[1] = new List<GameObject>();

		bgPoolSystem[0] = new PoolSystem( bg1qty, bgBlockPrefab1 );
		bgPoolSystem[1] = new PoolSystem( bg2qty, bgBlockPrefab2 );
		
		AddWallBlock();
		
	}
	
	
	void Awake () {
		gameController = GameObject.Find("GameController").GetComponent<GameController>();
	}
	
	public void Pause()
	{
		pauseCheck = true;
	}

	public void Resume()
	{
		pauseCheck = false;
		gameController.ResumeAfterLevelChange();
	}

	/// <summary>
	/// FixPositions must run before InitScreen so that endPos and endBgPos match the current camera
	/// before the screen is filled.
	/// </summary>
	public void Reset () {
		startPos.z = 0f;
		FixPositions();
		InitScreen();
		pauseCheck = false;
	}
	
	private void LoadGhosts() {
		poolGhosts = new PoolSystem( 10, (GameObject)Resources.Load("BlackGhost", typeof(GameObject)) );
	}

	private void LinkPrefabsToTags() {
		for(int i = 0; i < blockPrefabs.Length; i++) {
			poolLinks.Add(blockPrefabs[i].name, new PoolSystem(16, blockPrefabs[i]));
		}
	}

	private LevelRandoms GetRandom() {
		// Picks a random bucket out of 20 (the int overload of Random.Range excludes its upper
		// bound). Buckets store level-random index plus one, and zero means unfilled.
		int id = chancesIndex[Random.Range(0,chancesIndex.Length)]-1;
		if(id == -1) {
			// An unfilled slot falls back to the raw value held in the last slot.
			id = chancesIndex[chancesIndex.Length-1];
		}
		return currentLvlInfo.levelRandoms[id];
	}

	private LevelFloatingRandoms GetFloatingRandom() {

		// Priority order: a sync entry matching the last ground occurrence, then a floating
		// occurrence that has come due, then a weighted random pick. A null result means no
		// floating block starts here.
		LevelFloatingRandoms tempLfr = GetFloatingSyncOccurence();
		if(tempLfr != null) return tempLfr;

		float kmPos = getNormalizedKmPos();
		tempLfr = GetFloatingOccurence(kmPos);
		if(tempLfr != null) return tempLfr;
		
		// No random floating block is started over a block created by a ground occurrence.
		if(blocks[blocks.Count-1].GetIsOccurrence()) return null;
		
		// Slots hold an index plus one, so an unfilled slot (0) yields no floating block; only
		// layer 0's table is read.
		int id = chancesFloatingIndex[Random.Range(0,chancesFloatingIndex.Length)];
		if(id >= 1) {
			return currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[id-1];
		}
		else {
			return null;
		}
	}

	public void SetCleanupAuto( float xLimit ) {
		cleanUpXLimitAuto = xLimit;
	}

	public float GetCleanupAuto() {
		return cleanUpXLimitAuto;
	}

	/// <summary>
	/// Flag blocks use the level's flag size range rather than a levelRandoms entry; the state
	/// passed in depends on whether this is the start flag.
	/// </summary>
	private Block GetNormalBlock() {
		float height = Random.Range(currentLvlInfo.flagMinHeight,currentLvlInfo.flagMaxHeight);
		float width = Random.Range(currentLvlInfo.flagMinWidth,currentLvlInfo.flagMaxWidth);

		//create game object to add
		GameObject go = blockPool.GetPoolLink("Block");
		Block add = go.GetComponent<Block>();
		add.SetType("Block");
		add.SetTouched(false);

		int blockState = 7;
		if(startFlag) {
			blockState = 8;
		}

		add.Initialize( width, height, blockState );
		add.SetFloorPosition( defaultFloorPosition );
		add.SetMovementRange( 5f );

		return add;
	}

	IBlock GetFloatingBlock( float width, float height, Vector2 position, LevelFloatingRandoms lfr ) {
		if( lfr == null ) { return null; }

		// A width or height of -1 means pick at random within the entry's range.
		if( width == -1 ) { width = Random.Range( lfr.minWidth, lfr.maxWidth ); }
		if( height == -1 ) { height = Random.Range( lfr.minHeight, lfr.maxHeight ); }
		float rotate = Random.Range( lfr.minRotate, lfr.maxRotate );

		//create game object to add
		GameObject go = blockPool.GetPoolLink( lfr.type );
		// Kept inactive until ProcessFloatingBlocks has scaled and positioned it over its ground
		// span.
		go.SetActive(false);
		IBlock add = go.GetComponent<IBlock>();

		add.Initialize( width, height, lfr.state );
		add.SetFloorPosition( defaultFloorPosition );
		add.SetPos( position.x, position.y );
		add.SetType( lfr.type );
		add.SetTouched( false );
		add.SetRotationSpeed( rotate );
		add.SetBlockWidth( lfr.blockWidthCount );
		return add;
	}

	private LevelFloatingRandoms GetFloatingSyncOccurence() {
		if(!firstFlagAdded) return null;

		for(int i = 0; i < occursFloatingSyncIndex.Length; i++) {
			BlockFloatingOccurence occur = occursFloatingSyncIndex[i];
			if(occur == null) {
				continue;
			}
			// Exact float match against the position GetOccurence recorded. Because random blocks
			// reset lastBlockNormOccur to 0, a sync position of 0 matches whenever the last block
			// was random.
			if(occur.position == lastBlockNormOccur) {
				LevelFloatingRandoms tempLr = occur.lr;
				occursFloatingSyncIndex[i] = null;
				return tempLr;
			}
		}
		
		return null;
	}

	private LevelFloatingRandoms GetFloatingOccurence(float kmPos) {
		if(!firstFlagAdded) return null;
		for(int i = 0; i < occursFloatingIndex.Length; i++) {
			// Unlike occursIndex, this array is not sorted, so the first due entry in array order
			// is taken.
			if(occursFloatingIndex[i] != null && occursFloatingIndex[i].position < kmPos) {
				LevelFloatingRandoms tempLr = occursFloatingIndex[i].lr;
				occursFloatingIndex[i] = null;
				return tempLr;
			}
		}
		return null;
	}

	private LevelRandoms GetOccurence(float kmPos) {
		if(!firstFlagAdded) return null;
		for(int i = 0; i < occursIndex.Length; i++) {
			// Example: kmPos 0.5 with entries at 0.3 and 0.7 returns the 0.3 entry and nulls it;
			// the 0.7 entry waits until kmPos passes 0.7.
			if(occursIndex[i] != null && occursIndex[i].position < kmPos) {
				// Recorded so that GetFloatingSyncOccurence can pair a floating block with this
				// ground occurrence.
				lastBlockNormOccur = occursIndex[i].position;
				LevelRandoms tempLr = occursIndex[i].lr;
				occursIndex[i] = null;
				return tempLr;
			}
		}
		return null;
	}
	
	private IBlock GetBlock( float width, float height ) {
		float kmPos = getNormalizedKmPos();

		LevelRandoms lr = GetOccurence(kmPos);
		bool isOccurrence = false;

		if(lr == null) {
			lr = GetRandom();
			// Random blocks clear the occurrence marker, so sync floating entries only match right
			// after an occurrence block.
			lastBlockNormOccur = 0;
		}
		else {
			isOccurrence = true;
		}

		if(width == -1) { width = Random.Range(lr.minWidth, lr.maxWidth); }
		if(height == -1) { height = Random.Range(lr.minHeight, lr.maxHeight); }

		GameObject go = blockPool.GetPoolLink( lr.type );
		IBlock add = go.GetComponent<IBlock>();

		add.Initialize( width, height, lr.state );
		add.SetFloorPosition( defaultFloorPosition );
		add.SetType( lr.type );
		add.SetTouched( false );
		add.SetIsOccurrence( isOccurrence );
		// A moveRange of 0 leaves the block's movement range unchanged.
		if(lr.moveRange != 0f) {
			add.SetMovementRange( lr.moveRange );
		}
		return add;
	}

	private GameObject GetBgBlock( int layer ) {
		float width = Random.Range( randomWidthLimitsBG[layer][0], randomWidthLimitsBG[layer][1] );
		// The extra 900 is added after the random pick, so heights range from min+900 to max+900.
		float height = Random.Range( randomHeightLimitsBG[layer][0], randomHeightLimitsBG[layer][1] )+900f;
		
		GameObject go = bgPoolSystem[layer].GetObject();
		
		go.transform.localScale = new Vector2( width, height );

		return go;
	}
	
	private void InitBackground ( int layer ) {
		// Each layer starts behind the sun and is filled until its cursor reaches that layer's
		// right bound.
		xCursorBg[layer] = (sun.transform.position.x-cleanUpXLimitBg[ layer ]);
		while( xCursorBg[layer] < endBgPos[layer].x ) {
			AddBgBlock(layer);
		}
	}

	private void InitScreen() {
		
		InitBackground(0);
		InitBackground(1);

		// Ground generation starts at the wall block position, so the first block sits at the
		// wall's x.
		xCursor = startWorldEndBlockPos;
		LoadNextLevelInfo();
		AddStartBlock();
		distance = 0;
		bool trackDist = false;
		firstFlagAdded = false;
		// Fills to the right bound. Distance is only counted once the cursor passes the sun; at
		// that point, while no flag exists, startFlag is set and an extra item is added to try to
		// place the start flag.
		while(xCursor < endPos.x) {

			AddItem(trackDist);
			
			if(xCursor > sun.transform.position.x) {
				trackDist = true;
				if(!firstFlagAdded) {
					startFlag = true;
					AddItem(trackDist);
				}
			}
		}
		// The wall block is then aligned to the first block, and the sun is moved to the start
		// block's x.
		FixWorldEndBlock();
		sun.transform.position = new Vector2( startBlock.GetTransform().position.x, sun.transform.position.y );
		sunLogic.FixBirdPos();
	}
	
	private void InitOccurs() {
		// Rebuilds every table from currentLvlInfo. The floating counters and queues are sized by
		// layer count, but only layer 0's entries are read.
		chancesIndex = new int[ 20 ];
		occursIndex = new BlockOccurence[0];
		occursFloatingIndex = new BlockFloatingOccurence[0];
		occursFloatingSyncIndex = new BlockFloatingOccurence[0];

		chancesFloatingIndex = new int[ 20 ];
		floatingLayersBlockCount = new int[ currentLvlInfo.levelFloatingRandomsLayers.Length ];
		floatingLayersStartX = new float[ currentLvlInfo.levelFloatingRandomsLayers.Length ];
		queuedFloating = new IBlock[currentLvlInfo.levelFloatingRandomsLayers.Length];
		int index = 0;
		int added = 0;
		int addindex = 0;
		int addSyncIndex = 0;
		int addedSync = 0;
		
		for(int i = 0; i < currentLvlInfo.levelRandoms.Length; i++) {
			
			if( ( currentLvlInfo.levelRandoms[i].normalizedOccurs != null )
			&& ( currentLvlInfo.levelRandoms[i].normalizedOccurs.Length > 0 )) {
				
				added += currentLvlInfo.levelRandoms[i].normalizedOccurs.Length;
				
				Array.Resize( ref occursIndex, added );
				
				for( int j = 0; j < currentLvlInfo.levelRandoms[i].normalizedOccurs.Length; j++) {
					occursIndex[addindex] = new BlockOccurence{ lr = currentLvlInfo.levelRandoms[i], position = currentLvlInfo.levelRandoms[i].normalizedOccurs[j]};
					addindex++;
				}
			}

			// Sorting inside the loop leaves the array ordered by position after every resize,
			// including the final one.
			Array.Sort( occursIndex, SortByPosition );
			
			// Example: chance 0.25 gives floor(5) = 5 slots holding i+1. The chances together must
			// floor to at most 20 slots, or the write past the end of the 20-slot array throws.
			int total_chance = Mathf.FloorToInt(currentLvlInfo.levelRandoms[i].chance * 20.0f);
			for( int chanceAdd = 0;chanceAdd < total_chance;chanceAdd++ ) {
				chancesIndex[index] = i+1;
				index++;
			}
		}

		if(currentLvlInfo.levelFloatingRandomsLayers.Length > 0) {

			index = 0;

			added = 0;
			addindex = 0;
			addedSync = 0;
			addSyncIndex = 0;
			for(int i = 0; i < currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms.Length; i++) {
				if( ( currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].normalizedOccurs != null )
				&& ( currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].normalizedOccurs.Length > 0 )) {
					
					added += currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].normalizedOccurs.Length;
					
					Array.Resize( ref occursFloatingIndex, added );
					
					for( int j = 0; j < currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].normalizedOccurs.Length; j++) {
						occursFloatingIndex[addindex] = new BlockFloatingOccurence{ lr = currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i], position = currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].normalizedOccurs[j]};
						addindex++;
					}
				}

				if( ( currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].syncOccurs != null )
				&& ( currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].syncOccurs.Length > 0 )) {							
					addedSync += currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].syncOccurs.Length;								
					Array.Resize( ref occursFloatingSyncIndex, addedSync );								
					for( int j = 0; j < currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].syncOccurs.Length; j++) {
						occursFloatingSyncIndex[addSyncIndex] = new BlockFloatingOccurence{ lr = currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i], position = currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].syncOccurs[j]};
						addSyncIndex++;
					}
				}

				
				int total_chance = Mathf.FloorToInt(currentLvlInfo.levelFloatingRandomsLayers[0].levelFloatingRandoms[i].chance * 20.0f);
				for( int chanceAdd = 0; chanceAdd < total_chance; chanceAdd++ ) {
					chancesFloatingIndex[index] = i+1;
					index++;
				}
			}
			
		}
	}
	
	/// <summary>
	/// Resets the level distance before InitOccurs, so occurrence positions are measured from the
	/// start of the new level.
	/// </summary>
	private void LoadNextLevelInfo() {
		levelTraveledDist = 0f;
		currentLvlInfo = gameController.GetStory();

		gameController.SetLastLevelStory();
		InitOccurs();
	}
	
	/// <summary>
	/// The cursor moves half a width, the block is centred there, then the cursor moves another
	/// half. The y value puts the block's bottom at -16.
	/// </summary>
	private void AddBgBlock( int layer ) {
		GameObject block = GetBgBlock( layer );
		bgBlocks[layer].Add(block);
		Vector2 size = block.GetComponent<SpriteRenderer>().bounds.size;
		
		xCursorBg[layer] += size.x/2;
		block.transform.position = new Vector3(xCursorBg[layer], size.y/2-16+0f, backgroundZ[ layer ] );
		
		xCursorBg[layer] += size.x/2;
		CityBlock cb = block.GetComponent<CityBlock>();
		cb.Initialize();
	}
	
	/// <summary>
	/// Advances the ground cursor without placing a block and reports the gap as travelled
	/// distance.
	/// </summary>
	private void Skip( float w ) {
		xCursor += w;
		distance += w;
		gameController.AddTraveled( distance );
		distance = 0;
	}
	
	/// <summary>
	/// Pairs a normal block with a pooled flag. The flag is kept in previousFlag so that AddItem
	/// can give it the current story level.
	/// </summary>
	IBlock GetBlockWithFlag() {
		IBlock add = GetNormalBlock();
		
		GameObject markerObj = blockPool.GetFlagLink();
		Flag flag = markerObj.GetComponent<Flag>();

		flag.sunGo = sun;
		
		flag.SetParent(add);
		flag.Initialize();
		
		previousFlag = flag;
		
		add.SetFlag( flag );

		return add;
	}

	/// <summary>
	/// Decides whether this item is a flag block. A pending floating span in layer 0 blocks flags.
	/// Otherwise a game-controller checkpoint (which is consumed here) or a pending start flag
	/// makes it one.
	/// </summary>
	private void AddItem( bool trackDist ) {
		bool addFlagCache;

		// don't add flag on floating block blocks		
		if(floatingLayersBlockCount.Length > 0 && floatingLayersBlockCount[0] > 0) {
			addFlagCache = false;
		} else {
			addFlagCache = gameController.IsCheckPoint();
			if(addFlagCache) {
				gameController.SetNewCheckPoint();
			}

			if(startFlag) {
				addFlagCache = true;
			}
		}

		IBlock add;
		if(addFlagCache) {

			// Before any flag, scheduled ground occurrences that never fired are appended in
			// position order.
			ProcessLastOccurences();
						
			// this is the add block after adding the start flag with the original default story
			if(startFlag && gameController.GetCurrentLevel() == 0) {
				// On level 0 the start flag becomes a plain block that is recorded as startBlock.
				// It still counts as the first flag, so occurrences are enabled from here.
				startFlag = false;
				add = GetBlock( -1, -1 );
				startBlock = add;
			}
			else {
				levelTraveledDist = 0;
				// Each flag restarts the level distance and the occurrence tables, so the flagged
				// block begins a fresh schedule.
				InitOccurs();
				add = GetBlockWithFlag();

				if(startBlock == null) {
					startBlock = add;
				}

				// The start flag is set up as already touched, and the next level's info is loaded
				// right after it, which replaces the tables rebuilt just above.
				if(startFlag) {
					add.IncTouchCount();
					((Block)add).GetFlag().PlayLightStart();
					((Block)add).AddBlackGhost();
					((Block)add).ActivateChildItems( false );
					LoadNextLevelInfo();
				}
				startFlag = false;
			}
			firstFlagAdded = true;
			if(previousFlag != null) {
				previousFlag.SetLevel(gameController.GetCurrentStory());
			}
		}
		else {
	        add = GetBlock( -1, -1 );
			// Regular blocks are given a null child item; flag blocks skip this.
			add.AddChildItem(null);
		}
		
		addBlock(add, trackDist);

	}

	/// <summary>
	/// Places a block at the cursor. Example: xCursor 10 and width 4 centre the block at 12 and
	/// leave the cursor at 13.999, so the next block overlaps this one by 0.001.
	/// </summary>
	void addBlock(IBlock b, bool trackDist) {
		
		lastBlockXPos = xCursor;
		blocks.Add( b );

		Vector3 size = b.GetSize();
		xCursor += size.x/2;
		b.SetPos(xCursor, size.y/2);
		
		// Floating spans run after this block is added and positioned, so they can count it and
		// read its top.
		ProcessFloatingBlocks();

		if(trackDist) {
			// Distance is always added to levelTraveledDist, but only reported as travelled when
			// trackDist is set.
			distance += size.x;
		}
		xCursor += size.x/2-0.001f;

		levelTraveledDist += size.x;
		
		gameController.AddTraveled( distance );
		distance = 0;
	}

	/// <summary>
	/// The entries are not nulled here; AddItem rebuilds the tables right after a flag in the
	/// non-start path. These blocks are not marked as occurrences and keep their default movement
	/// range.
	/// </summary>
	void ProcessLastOccurences() {
		if(!firstFlagAdded) return;
		// add lr blocks in sequence at the end when not found within the current level.
		for(int i = 0; i < occursIndex.Length; i++) {
			if(occursIndex[i] != null) {
				LevelRandoms tempLr = occursIndex[i].lr;
				
				float width = Random.Range(tempLr.minWidth, tempLr.maxWidth);
				float height = Random.Range(tempLr.minHeight, tempLr.maxHeight);

				GameObject go = blockPool.GetPoolLink( tempLr.type );
				IBlock add = go.GetComponent<IBlock>();

				add.Initialize( width, height, tempLr.state );
				add.SetFloorPosition( defaultFloorPosition );
				add.SetType( tempLr.type );
				add.SetTouched( false );
				add.AddChildItem( null );

				addBlock(add, true);

			}
		}
	}

	/// <summary>
	/// Example: levelTraveledDist 500, kilometerFactor 100 and kmLength 10 give 0.5, the value
	/// occurrence positions are compared with.
	/// </summary>
	float getNormalizedKmPos() {
		return levelTraveledDist/gameController.kilometerFactor/currentLvlInfo.kmLength;
	}
	
	void ProcessFloatingBlocks() {
		// this one handles all floating block sets in the screen
		for(int i = 0; i < floatingLayersBlockCount.Length; i++) {
		
			// get a new sequence
			if(queuedFloating[i] == null) {
				// Every layer draws from layer 0's floating table.
				LevelFloatingRandoms lfr = GetFloatingRandom();
				if( lfr != null ) {
					float y = Random.Range( lfr.minY, lfr.maxY );
					IBlock tmp = GetFloatingBlock( -1, -1, new Vector2( xCursor, y ), lfr );
					if( tmp != null ) {
						queuedFloating[i] = tmp;
						// Example with blockWidthCount 3: the count is 3 here and drops to 2 at
						// the end of this call. The next block leaves it at 1, and on the block
						// after that count-1 is 0, so the floating block is laid over those three
						// blocks, starting at this x.
						floatingLayersStartX[i] = lastBlockXPos;
						floatingLayersBlockCount[i] = lfr.blockWidthCount;
					}
				}
			}
			
			// stop all floating blocks to be added after flag is there
			if(blocks[blocks.Count-1].GetFlag() != null) {
				floatingLayersBlockCount[i] = 0;
				queuedFloating[i] = null;
			}
						
			// this will add the floating block and all blocks used inside for width
			if(queuedFloating[i] != null && floatingLayersBlockCount[i]-1 <= 0) {
				
				float sumW = 0f;
				float sumSizeW = 0f;

				//first let's set the correct block width for the floating block
				//but before that, let's find the correct floor position on top for the blocks used
				float y = queuedFloating[i].GetPosition().y;
				// First index of the span. At least one block must lie before the span, because
				// blocks[x-1] is read as well.
				int x = blocks.Count-queuedFloating[i].GetBlockWidth();

				// The floating block is raised to clear the tallest top, including move range, of
				// the block before the span and of every block in it.
				BlockIsHigher( blocks[ x-1 ], ref y );

				// this will calculate the highest block from all blocks inside nd be the next block
				for(int k = x; k <= blocks.Count-1; k++) {
					sumW += blocks[k].GetTransform().localScale.x;
					sumSizeW += blocks[k].GetSize().x;

					BlockIsHigher( blocks[ k ], ref y );
				}
				
				//then set the scale to the correct value and position at the center				
				float centerPos = (floatingLayersStartX[i] + sumSizeW / 2);
				Transform tr = queuedFloating[i].GetTransform();

				queuedFloating[i].GetGameObject().SetActive( true );
				queuedFloating[i].SetScale( new Vector2( sumW, tr.localScale.y ) );
				queuedFloating[i].SetPos( centerPos, y + queuedFloating[i].GetSize().y/2 + spaceOnTop );

				if(floatingBlocks.Count > 0) {
					IBlock floatingAux = floatingBlocks[floatingBlocks.Count-1];
					Vector2 posAux = floatingAux.GetPosition();
					Vector2 sizeAux = floatingAux.GetSize();
					// If this block overlaps the previous floating block horizontally, the
					// previous one is moved to sit just under it. It is still kept above the first
					// block of the new span.
					if(posAux.x + sizeAux.x/2 >= queuedFloating[i].GetPosition().x - queuedFloating[i].GetSize().x/2) {
						y = posAux.y-sizeAux.y/2-spaceOnTop;
						BlockIsHigher( blocks[ x ], ref y );
						floatingAux.SetPos( posAux.x, y + floatingAux.GetSize().y/2 + spaceOnTop );
					}
				}
				
				floatingBlocks.Add (queuedFloating[i]);
				queuedFloating[i] = null;
			}

			// Runs on every call, so counts go below zero after a placement; AddItem only checks
			// for a value above zero.
			floatingLayersBlockCount[i]--;
		}
	}

	private void BlockIsHigher( IBlock block, ref float minY ) {
		// A block's top counts its movement range, so moving blocks get extra clearance.
		float blockTop = block.GetPosition().y+block.GetHeight()/2 + block.GetMoveRange();
		if( blockTop > minY) {
			minY = blockTop;
		}
	}
	
	/// <summary>
	/// A very large block placed left of the first ground block; FixWorldEndBlock keeps it against
	/// blocks[0] as blocks are culled.
	/// </summary>
	void AddWallBlock () {

		GameObject go = blockPool.GetPoolLink("BigBlock");
		startWorldEndBlock = go.GetComponent<IBlock>();

		startWorldEndBlock.Initialize( startWorldEndBlockSize.x, startWorldEndBlockSize.y, 7 );
		startWorldEndBlock.SetFloorPosition( defaultFloorPosition );
		startWorldEndBlock.SetType( "BigBlock" );
		startWorldEndBlock.SetPos(startWorldEndBlockPos , 0);
	}
	
	/// <summary>
	/// Unlike addBlock, this leaves no 0.001 overlap, runs no floating processing and reports no
	/// distance.
	/// </summary>
	void AddStartBlock () {
		
		IBlock add = GetBlock( -1, -1 );
		
		blocks.Add( add );
		
		Vector3 size = add.GetSize();
		
		xCursor += size.x/2;
		add.SetPos( xCursor, size.y/2 );
		
		xCursor += size.x/2;
		
		
	}
	
	/// <summary>
	/// Returns true only if new background blocks were added; removals alone do not count.
	/// </summary>
	private bool CheckBgQueue ( int layer ) {
		bool changed = false;
		for(int i = 0; i < bgBlocks[layer].Count; i++) {
			if(bgBlocks[layer][i].transform.position.x < sun.transform.position.x-cleanUpXLimitBg[layer]) {
				
				bgPoolSystem[layer].DestroyObjectPool( bgBlocks[layer][i] );
				bgBlocks[layer].RemoveAt(i);
			}
		}
		while( xCursorBg[layer] < endBgPos[layer].x ) {
			AddBgBlock(layer);
			changed = true;
		}
		return changed;
	}
	
	public void ClearAll() {
		for(int i = 0; i < blocks.Count; i++) {
			RemoveBlock(blocks[i]);
		}

		for(int i = 0; i < bgBlocks.Length; i++) {
			for(int j = 0; j < bgBlocks[i].Count; j++) {
				bgPoolSystem[i].DestroyObjectPool(bgBlocks[i][j]);
			}
			bgBlocks[i].Clear();
		}
		for(int i = 0; i < floatingBlocks.Count; i++) {
			poolLinks[floatingBlocks[i].GetBlockType()].DestroyObjectPool(floatingBlocks[i].GetGameObject());
		}
		floatingBlocks.Clear();
		blocks.Clear();
		startBlock = null;
	}

	/// <summary>
	/// Ground blocks are pooled by their root object, while floating blocks are pooled by their own
	/// GameObject.
	/// </summary>
	private void RemoveBlock( IBlock blockToRemove ) {
		blockToRemove.Remove();
		poolLinks[blockToRemove.GetBlockType()].DestroyObjectPool(blockToRemove.GetGameObject().transform.root.gameObject);
	}
	
	private void Cleanup () {
		
		if(blocks == null) {
			return;
		}
		
		// Example: sun at 300 with limits 150 (auto) and 120 gives min(150, 180) = 150. A block
		// whose right edge is below 150 is culled.
		float useLimit = Mathf.Min(sun.transform.position.x-cleanUpXLimitAuto, sun.transform.position.x-cleanUpXLimit );
		
		// Nothing is culled until the sun has passed x = cleanUpXLimit.
		bool possiblyRemove = sun.transform.position.x > cleanUpXLimit;

		// Iterating backwards keeps the remaining indices valid after RemoveAt.
		for(int i = blocks.Count - 1; i >= 0; i--) {
			if(blocks[i].GetPosition().x + blocks[i].GetCollider().bounds.size.x/2 < useLimit && possiblyRemove ) {
				RemoveBlock(blocks[i]);
				blocks.RemoveAt(i);
			}
		}
		for(int i = floatingBlocks.Count - 1; i >= 0; i--) {
			if(floatingBlocks[i].GetPosition().x + floatingBlocks[i].GetCollider().bounds.size.x/2 < useLimit && possiblyRemove ) {
				poolLinks[floatingBlocks[i].GetBlockType()].DestroyObjectPool(floatingBlocks[i].GetGameObject());
				floatingBlocks.RemoveAt(i);
			}
		}

		FixWorldEndBlock();
	}

	private void FixWorldEndBlock() {
		if(blocks.Count > 0) {
			// Places the wall's right edge against the left edge of the leftmost remaining block,
			// at the same y.
			startWorldEndBlock.SetPos(blocks[0].GetPosition().x - blocks[0].GetSize().x/2 - startWorldEndBlock.GetSize().x/2, blocks[0].GetPosition().y);
		}
	}

	/// <summary>
	/// Adds at most one block per call; a true result makes FixedUpdate skip background work for
	/// that step.
	/// </summary>
	public bool CheckQueue () {
		Cleanup();
		
		if(xCursor < endPos.x) {
			AddItem(true);
			return true;
		}

		return false;
	}
	
	public void ExtendQueue ( float until ) {
		while(xCursor < until) {
			AddItem(true);
		}
	}
	
	/// <summary>
	/// Blocks right of 'from' are sent behind the sun. Visible ones are staggered: gaps start at
	/// 0.625 and shrink by 0.075 each to a floor of 0.1. Invisible ones move at once. MoveOutDone
	/// runs 0.1 after the longer of the two staggers.
	/// </summary>
	public void MoveOut ( float from ) {
		
		int total_elements = blocks.Count+floatingBlocks.Count;
		float delay = 1f/total_elements;
		
		float delayStep = 0.075f;
		float delayMax = 0.1f;
		
		delay = 0.7f;
		float delaySum = 0f;
		for(int i = 0; i <= blocks.Count-1; i++) {
			GameObject go = blocks[i].GetRootGO();
			if(go.transform.position.x > from) {

				// only animate if visible
				if(gameController.IsVisible(go.transform.position, 4f)) {
					StartCoroutine(MoveOutBlockDoneDelay(delaySum, go));
					delay = Mathf.Max(delay - delayStep, delayMax);
					delaySum += delay;
				}
				else {
					MoveOutBlockDone(go);
				}
			}
		}
		
		delay = 0.7f;
		float delaySum2 = 0f;
		for(int i = 0; i <= floatingBlocks.Count-1; i++) {
			GameObject go = floatingBlocks[i].GetRootGO();
			if(go.transform.position.x > from) {

				// only animate if visible
				if(gameController.IsVisible(go.transform.position, 1f)) {
					StartCoroutine(MoveOutBlockDoneDelay(delaySum2, go));
					delay = Mathf.Max(delay - delayStep, delayMax);
					delaySum2 += delay;
				}
				else {
					MoveOutBlockDone(go);
				}
				
			}
		}
		
		// Invoke finds the method by name, so renaming MoveOutDone breaks this call silently.
		Invoke("MoveOutDone", Mathf.Max(delaySum, delaySum2)+0.1f );
	}

	/// <summary>
	/// Slides every block right of the last touched flag left by translateDist over one second.
	/// Ground gaps start at 0.72 and shrink by 0.08 to 0.08. Floating blocks drop in from above the
	/// camera, starting at 1.8.
	/// </summary>
	private void MoveIn ( float translateDist ) {
		
		float firstDistFromFlag = 0f;
		float distFromFlag = 0f;
		float delay = 1f; // 1 second animating
		
		
		int elementsAnim = blocks.Count + floatingBlocks.Count;

		float delayStep = 0f;
		delayStep = 1f/elementsAnim;
		delayStep = 0.8f;
		
		float delayMin = 0.08f;
		float playMinFloat = 0.08f;
		
		float delaySum = 0f;
		float delaySum2 = 0f;
		
		IBlock flagBlock = gameController.GetLastTouchedFlag().GetParent();
		
		float flagX = flagBlock.GetRootGO().transform.position.x;
		
		for(int i = 0; i <= blocks.Count-1; i++) {
			GameObject go = blocks[i].GetRootGO();
			if(go.transform.position.x > flagX) {
				distFromFlag = go.transform.position.x - flagX;
				if(firstDistFromFlag == 0f) {
					firstDistFromFlag = distFromFlag;
				}
				LeanTween.moveX ( go, go.transform.position.x - translateDist, delay ).setDelay(delaySum).setOnCompleteParam(go).setOnComplete( MoveInBlockDone );
				delayStep = Mathf.Max(delayStep-playMinFloat, delayMin);
				delaySum += delayStep;
			}
		}
		
		
		delaySum2 += delaySum;
		delayStep = 0.8f;
		
		delaySum = 1.8f;
		
		float topY = gameController.mainCamLogic.gameObject.transform.position.y+gameController.mainCamLogic.GetMaxFrustumHeight()*1.1f/2;
		
		for(int i = 0; i <= floatingBlocks.Count-1; i++) {
			GameObject go = floatingBlocks[i].GetRootGO();
			if(go.transform.position.x > flagX) {
				Vector3 newPos = new Vector3( go.transform.position.x-translateDist, go.transform.position.y, go.transform.position.z);
				// The block is first moved above the top of the view; the tween then brings it
				// down to its shifted position.
				go.transform.position = new Vector3( go.transform.position.x-translateDist, topY+floatingBlocks[i].GetHeight(), go.transform.position.z);
				LeanTween.move ( go,
				                newPos,
				                delay ).setDelay(delaySum);
				delayStep = Mathf.Max(delayStep-playMinFloat, delayMin);
				delaySum += delayStep;
			}
		}
		
		// The resume time uses only the ground-block stagger plus the one-second tween.
		Invoke("Resume", delaySum2+delay );
	}
	
	void MoveInBlockDone(System.Object o) {
		// The int overload excludes 3, so only LevelChange[1] or [2] is played.
		gameController.soundManager.PlayGameSound( gameController.soundManager.LevelChange[Random.Range(1, 3)], true );
	}
	
	/// <summary>
	/// Culls the blocks that were moved out, loads the next level, and generates new blocks off to
	/// the right of the flag block before MoveIn slides them into place.
	/// </summary>
	void MoveOutDone() {
		// remove old ones
		Cleanup();
		
		gameController.ResetLastPlayed();
		gameController.ResetToNextLevel();
		LoadNextLevelInfo();
		gameController.SetEnvironment();

		IBlock block = gameController.GetLastTouchedFlag().GetParent();
		
		GameObject go = block.GetRootGO();
		
		xCursor = go.transform.position.x+cleanUpXLimitAuto*1.4f;
		
		float beforeX = xCursor;

		ExtendQueue(endPos.x);

		float afterX = xCursor;

		// Example: flag x 50 with half width 2 and auto limit 120 gives beforeX 218. If generation
		// ends at 300, MoveIn shifts by 166, so the new blocks span 52 to 134 and the cursor is
		// set to 134.
		xCursor = (go.transform.position.x + (afterX-beforeX)) + block.GetSize().x/2;

		MoveIn( beforeX-go.transform.position.x-(block.GetSize().x/2) );
	}

	void MoveOutBlockDone(System.Object o) {
		GameObject go = (GameObject)o;
		// Parks the block 1.5 times cleanUpXLimit left of the sun, behind the sun, where Cleanup
		// can pick it up once its right edge is past the cull limit.
		go.transform.position = new Vector3(sun.transform.position.x - (cleanUpXLimit*1.5f), go.transform.position.y, go.transform.position.z);
	}

	IEnumerator MoveOutBlockDoneDelay(float delay, System.Object o) {
		yield return new WaitForSeconds(delay);
		MoveOutBlockDone(o);
		// The int overload excludes 10, so indices 0 to 9 are used.
		gameController.soundManager.PlayGameSound( gameController.soundManager.LevelChangeOut[Random.Range(0, 10)], true );
	}

	void FixPositions() {
		// The ground fill bound is half a screen past the right edge plus 24 units.
		endPos = Camera.main.ViewportToWorldPoint(new Vector3(1.5f, -0.2f, -Camera.main.transform.position.z));
		endPos.x += 6 * 4;

		startPos = Camera.main.ViewportToWorldPoint(new Vector3(-1.5f, 0.5f, -Camera.main.transform.position.z));
		
		// Background bounds are measured further from the camera (+5 and +8) than the ground
		// bound, matching the layers' greater depth.
		endBgPos[0] = Camera.main.ViewportToWorldPoint( new Vector3( 1.75f, -0.2f, -Camera.main.transform.position.z+(5) ) );
		endBgPos[1] = Camera.main.ViewportToWorldPoint( new Vector3( 1.75f, -0.2f, -Camera.main.transform.position.z+(8) ) );
		
		blockStartUpdate = Camera.main.ViewportToWorldPoint(new Vector3( -0.2f, 0, -Camera.main.transform.position.z));
		blockEndUpdate = Camera.main.ViewportToWorldPoint(new Vector3( 1.2f, 0, -Camera.main.transform.position.z));
	}
	
	/// <summary>
	/// Recomputed every frame, so the fill bounds follow the camera as it moves.
	/// </summary>
	void Update () {
			FixPositions();
	}
	
	void FixedUpdate () {
		frameCount++;

		if(pauseCheck) {
			return;
		}

		bool cityChanged = false;
		// Ground blocks come first; a background layer is only refilled in a step where no ground
		// block was added, and layer 1 only when layer 0 added nothing.
		cityChanged = CheckQueue();
		
		if(cityChanged) return;
		
		cityChanged = CheckBgQueue(0);
		
		if(cityChanged) {
			return;
		}
		
		cityChanged = CheckBgQueue(1);
		
		if(cityChanged) {
			return;
		}

	}
}
