/*
 * Spawns a new row of bricks and pickups and lowers the brick parent by one row step.
 * SpawnBricksStuff runs the steps in order: clear the index lists, roll how many positions to
 * fill, get a type ID per position from BrickChooser, pick distinct spawn locations and
 * instantiate. It then raises every tracked brick's row and checks it against the end row. The Q
 * key spawns a row when b_canCheatSpawnBricks is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrickManager : MonoBehaviour {

	public static BrickManager scrStatic_brickManager;

	[Header ("Refs")]
	public GameObject [] goArray_bricks;
	public Transform [] trArray_spawnLocations;
	public Transform tr_bricksParent;

	int i_randomBrickPositionsToFill;

	[Space (10.0f)]
	[Header ("Chances")]
	public float f_spawn2BricksChance;
	public float f_spawn3BricksChance, f_spawn4BricksChance, f_spawn5BricksChance, f_spawn6BricksChance, f_spawn7BricksChance;

	bool b_movingBricksDown;

	Vector3 v3_newBricksParentPos;

	public bool b_canCheatSpawnBricks;

	int i_spawnCount;

	List <int> iList_randomBrickIndexes_chooseFrom = new List <int> ();
	List <int> iList_randomBrickIndexes = new List <int> ();
	/// <summary>
	/// Only normal and double bricks are tracked here. Pickups are not, so they get no row count.
	/// </summary>
	[HideInInspector] public List <Brick> scrList_spawnedBricks = new List <Brick> ();

	[Space (10.0f)]
	[Header ("Vars")]
	public float f_brickMoveDownRate = 0.1f;

	List <int> iList_bricksToSpawnIDs = new List <int> ();

	void Awake () {
		scrStatic_brickManager = this;		
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Q) && b_canCheatSpawnBricks) SpawnBricksStuff ();
		if (b_movingBricksDown) MoveBricksDown ();			
	}

	public void SpawnBricksStuff () {
		ResetBrickIndexStuff ();
		RandomNumberOfBricks ();
		iList_bricksToSpawnIDs = BrickChooser.scrStatic_brickChooser.ChooseRandomBricks (i_randomBrickPositionsToFill);		
		ChooseRandomBrickPositions ();
		SpawnBricks ();
		IncreaseSpawnedBricksRowValue_AndCheckIfAtEnd ();
		// i_spawnCount skips the level-up sound on the first spawn.
		if (PlayerPrefs.GetInt ("Music", 1) == 1 && i_spawnCount > 0)
			GameObject.Find ("LevelUpSfx").GetComponent <AudioSource> ().Play ();
		i_spawnCount++;
	}

	void ResetBrickIndexStuff () {
		iList_randomBrickIndexes_chooseFrom.Clear ();
		iList_randomBrickIndexes.Clear ();
	}

	/// <summary>
	/// One roll is tested against every threshold, and each one passed adds a position to the one
	/// brick every row has. With chances 0.9, 0.6 and 0.3 and the rest 0, a roll of 0.5 gives 3, so
	/// the result ranges from 1 to 7.
	/// </summary>
	void RandomNumberOfBricks () {
		i_randomBrickPositionsToFill = 1;
		float f_randomValue = Random.value;
		if (f_randomValue < f_spawn2BricksChance) i_randomBrickPositionsToFill++;
		if (f_randomValue < f_spawn3BricksChance) i_randomBrickPositionsToFill++;
		if (f_randomValue < f_spawn4BricksChance) i_randomBrickPositionsToFill++;
		if (f_randomValue < f_spawn5BricksChance) i_randomBrickPositionsToFill++;
		if (f_randomValue < f_spawn6BricksChance) i_randomBrickPositionsToFill++;
		if (f_randomValue < f_spawn7BricksChance) i_randomBrickPositionsToFill++;
		if (MyDebugManager.scrStatic_myDebugManager.b_debugAll) MonoBehaviour.print ("i_randomBrickPositionsToFill: " + 
			i_randomBrickPositionsToFill);
	}

	void ChooseRandomBrickPositions () {
		// Draws without replacement from the spawn location indexes, so no two entries share a
		// location. It needs at least as many locations as positions to fill.
		iList_randomBrickIndexes_chooseFrom = new List <int> ();
		for (int i = 0; i < trArray_spawnLocations.Length; i++) iList_randomBrickIndexes_chooseFrom.Add (i);
		for (int i = 0; i < i_randomBrickPositionsToFill; i++) {			
			int i_randomIndex = Random.Range (0, iList_randomBrickIndexes_chooseFrom.Count);
			iList_randomBrickIndexes.Add (iList_randomBrickIndexes_chooseFrom [i_randomIndex]);
			iList_randomBrickIndexes_chooseFrom.Remove (iList_randomBrickIndexes_chooseFrom [i_randomIndex]);
		}		
	}

	void SpawnBricks () {
		for (int i = 0; i < iList_randomBrickIndexes.Count; i++) {			
			// The i-th type ID goes to the i-th chosen location; IDs past the number of chosen
			// locations are not spawned.
			GameObject go = Instantiate (goArray_bricks [iList_bricksToSpawnIDs [i]], trArray_spawnLocations [iList_randomBrickIndexes [i]].position, Quaternion.identity, tr_bricksParent);
			if (iList_bricksToSpawnIDs [i] == 0 || iList_bricksToSpawnIDs [i] == 1) {
				Brick brickCache = go.GetComponent <Brick> ();
				int i_roundCache = GameStuff.scrStatic_gameStuff.i_currentRound;
				// Health equals the round for a normal brick and twice the round for a double
				// brick; in round 5 that is 5 or 10.
				int i_brickValueCache = (iList_bricksToSpawnIDs [i] != 0) ? i_roundCache * 2 : i_roundCache;
				brickCache.i_health = i_brickValueCache;
				SpriteRenderer srCache = go.transform.Find ("img").GetComponent <SpriteRenderer> ();
				srCache.color = GameStuff.scrStatic_gameStuff.ReturnColor_BasedOnBrickValue (i_brickValueCache);
				scrList_spawnedBricks.Add (brickCache);
			} 
			go.SetActive (true);
		}
		// The target is one row step, 0.775 units, below the parent's current position. The new
		// bricks sit under this parent, so they move down with the rest.
		v3_newBricksParentPos = new Vector3 (tr_bricksParent.position.x, tr_bricksParent.position.y - 0.775f, tr_bricksParent.position.z);
		b_movingBricksDown = true;
	}

	void MoveBricksDown () {
		// The parent moves f_brickMoveDownRate units per second until it is at or below the
		// target, and the last step can pass the target by up to one frame's move.
		if (tr_bricksParent.position.y > v3_newBricksParentPos.y) {			
			Vector3 pos = tr_bricksParent.position;
			pos.y -= f_brickMoveDownRate * Time.deltaTime;
			tr_bricksParent.position = pos;
		}
	}

	void IncreaseSpawnedBricksRowValue_AndCheckIfAtEnd () {
		// New bricks are already in the list, so their row is raised here too.
		for (int i = 0; i < scrList_spawnedBricks.Count; i++) {
			scrList_spawnedBricks [i].i_brickRow++;
			scrList_spawnedBricks [i].CheckIfWeAreAtEnd ();
		}
	}



	// brick type 
	// 0 = normal brick
	// 1 = double round brick
	// 2 = extra ball
	// 3 = coin
}
