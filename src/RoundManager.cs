/*
 * Runs each round: StartNewRound advances the round, updates the best score, spawns bricks and,
 * after f_waitBefore_startRound, lets the player shoot. If b_losingRound has been set by then, it
 * instead slides the bricks in scrList_endBricks down each frame. After f_waitBefore_endRound it
 * shows the end screen and stops them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoundManager : MonoBehaviour
{
	public static RoundManager scrStatic_roundManager;

	// Reference(s)
	public AimVisual scr_aimVisual;
	public FastForwardManager scr_fastForwardManager;
	public MyEndManager scr_myEndManager;

	// Public bool(s)
	public bool b_losingRound = false;
	public bool b_moveEndBricksDown = false;
	public float f_waitBefore_startRound = 1f;
	public float f_waitBefore_endRound = 1f;

	// End bricks
	public List<Brick> scrList_endBricks = new List<Brick>();

	// Private var(s)
	private float f_brickManagerMoveBricksDownRate_cache;

	void Awake()
	{
		// Assign static reference
		scrStatic_roundManager = this;
	}

	void Start()
	{
		// Cache original BrickManager's brickMoveDownRate variable
		f_brickManagerMoveBricksDownRate_cache = BrickManager.scrStatic_brickManager.f_brickMoveDownRate;

		StartNewRound();
	}

	void Update()
	{
		if (b_moveEndBricksDown)
		{
			MoveEndGameBricksDown();
		}
	}

	public void StartNewRound()
	{
		scr_fastForwardManager.ResetTime();

		if (!b_losingRound)
		{
			GameStuff.scrStatic_gameStuff.IncreaseAndSetRoundTextUI();
			GameStuff.scrStatic_gameStuff.SetBestRoundScoreTextUI();
			ReleaseNewBricks();
			StartCoroutine(WaitBefore_EnablePlayer());
		}
	}

	void ReleaseNewBricks()
	{
		BrickManager.scrStatic_brickManager.SpawnBricksStuff();
	}

	private IEnumerator WaitBefore_EnablePlayer()
	{
		yield return new WaitForSeconds(f_waitBefore_startRound);
		// Checked after the wait rather than before, so a loss flagged during the wait still ends
		// the game here.
		if (b_losingRound)
		{
			b_moveEndBricksDown = true;

			StartCoroutine(WaitBefore_EndRound());
			yield break;
		}
		BallManager.scrStatic_ballManager.b_canShoot = true;
		scr_aimVisual.b_canEnableVisual = true;
	}

	private IEnumerator WaitBefore_EndRound()
	{
		yield return new WaitForSeconds(f_waitBefore_endRound);
		scr_myEndManager.EnableEndScreenAndSetTexts();
		b_moveEndBricksDown = false;
	}

	private void MoveEndGameBricksDown()
	{
		for (int i = 0; i < scrList_endBricks.Count; i++)
		{
			// Moves each brick down by the cached rate times frame time; assigning a Vector2 sets
			// z to 0.
			scrList_endBricks[i].transform.position = new Vector2(scrList_endBricks[i].transform.position.x, scrList_endBricks[i].transform.position.y - Time.deltaTime * f_brickManagerMoveBricksDownRate_cache);
		}
	}
}
