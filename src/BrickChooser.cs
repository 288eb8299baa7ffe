/*
 * Picks a type ID for every position in a new row: 0 normal, 1 double-value, 2 extra ball and 3
 * coin. ChooseRandomBricks rolls the power-up chances once. A round-specific method then adds its
 * fixed entries while counting down i_currentPositionsFilled, and FillRemainingBricks pads the
 * rest with normal or double bricks.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrickChooser : MonoBehaviour {

	public static BrickChooser scrStatic_brickChooser;

	[Space (10.0f)]
	int i_currentPositionsFilled;

	bool b_spawnExtraBall;
	bool b_spawnCoin;

	[Header ("Chances")]
	public float f_doubleRoundBrickNumberChance = 0.25f;
	[Tooltip("The chance that a brick will be spawned as an extra ball. Ignored for round 1; forced for round 2.")]
	public float f_extraBallChance = 0.9f;
	public float f_coinChance = 0.1f;

	List <int> iList_bricksToSpawnIDs = new List <int> ();

	void Awake () {
		scrStatic_brickChooser = this;
	}
					
	public List <int> ChooseRandomBricks (int brickPositionsToFill) {
		iList_bricksToSpawnIDs.Clear ();
		int i_roundCache = GameStuff.scrStatic_gameStuff.i_currentRound;
		// Counts the positions still open; each added entry lowers it, and FillRemainingBricks
		// adds that many more.
		i_currentPositionsFilled = brickPositionsToFill;

		b_spawnExtraBall = false;
		b_spawnCoin = false;

		float f_extraBallChanceCache = Random.Range (0.0f, 1.0f);
		float f_coinChanceCache = Random.Range (0.0f, 1.0f);

		// The rolls are inclusive, so a roll equal to the chance still passes.
		if (f_extraBallChanceCache <= f_extraBallChance) b_spawnExtraBall = true;
		if (f_coinChanceCache <= f_coinChance) b_spawnCoin = true;

		if (i_roundCache == 1)	Round1 (brickPositionsToFill);
		else if (i_roundCache == 2) Round2 (brickPositionsToFill);
		else OtherRounds (brickPositionsToFill);
	 
		// The returned list is this object's own field, so the next call clears the same list the
		// caller holds.
		return iList_bricksToSpawnIDs;
	}

	void Round1 (int brickPositionsToFill) {		
		FillRemainingBricks ();
	}

	void Round2 (int brickPositionsToFill) {
		iList_bricksToSpawnIDs.Add (ReturnRandom_NormalBrickNumberOrDoubleRoundBrickNumber ()); i_currentPositionsFilled--;
		// Round 2 always includes an extra ball, so ShouldWeSpawnPowerUps only rolls for a coin.
		iList_bricksToSpawnIDs.Add (2); i_currentPositionsFilled--;
		ShouldWeSpawnPowerUps (true, false);
		FillRemainingBricks ();
	}

	void OtherRounds (int brickPositionsToFill) {
		// Example with 5 positions: one brick, an extra ball or brick, a coin or brick, then two
		// filler bricks. With fewer than 3 positions the counter reaches zero or below, and no
		// filler is added.
		iList_bricksToSpawnIDs.Add (ReturnRandom_NormalBrickNumberOrDoubleRoundBrickNumber ()); i_currentPositionsFilled--;
		ShouldWeSpawnPowerUps (false, false);
		FillRemainingBricks ();
	}

	void ShouldWeSpawnPowerUps (bool b_haveWeAlreadySpawnedExtraBall, bool b_haveWeAlreadySpawnedCoin) {
		if (!b_haveWeAlreadySpawnedExtraBall) {
			if (b_spawnExtraBall) {
				if (MyDebugManager.scrStatic_myDebugManager.b_debugAll) MonoBehaviour.print ("Spawning extra ball.");
				iList_bricksToSpawnIDs.Add (2);
			} else {
				iList_bricksToSpawnIDs.Add (ReturnRandom_NormalBrickNumberOrDoubleRoundBrickNumber ());
			}
			i_currentPositionsFilled--;
		}

		if (!b_haveWeAlreadySpawnedCoin) {
			if (b_spawnCoin) {
				if (MyDebugManager.scrStatic_myDebugManager.b_debugAll) MonoBehaviour.print ("Spawning coin.");
				iList_bricksToSpawnIDs.Add (3);
			} else {
				iList_bricksToSpawnIDs.Add (ReturnRandom_NormalBrickNumberOrDoubleRoundBrickNumber ());
			}
			i_currentPositionsFilled--;
		}
	}

	void FillRemainingBricks () {
		for (int i = 0; i < i_currentPositionsFilled; i++) 
			iList_bricksToSpawnIDs.Add (ReturnRandom_NormalBrickNumberOrDoubleRoundBrickNumber ());			
	}

	int ReturnRandom_NormalBrickNumberOrDoubleRoundBrickNumber () {
		int i_brickID = 0;
		float f_doubleRoundBrickNumberChanceCache = Random.Range(0.0f, 1.0f);
		// Returns 1 with chance f_doubleRoundBrickNumberChance, and 0 otherwise.
		if (f_doubleRoundBrickNumberChanceCache <= f_doubleRoundBrickNumberChance) i_brickID = 1;
		return i_brickID;
	}
}
