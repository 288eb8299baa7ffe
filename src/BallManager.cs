/*
 * Runs a turn of the ball launcher through the static instance set in Awake. StartReleasingBalls
 * launches the current ball along the direction from CalculateDragAngle, then a coroutine chain
 * releases the extra balls one at a time from the same point. BallCollision, BallMovement and
 * ExtraBallDrop report back through SetNewBroodBall and the three On… methods. Once every extra
 * ball has returned and no pickup is still falling, SetAndResetVariables adds the earned balls,
 * moves the launch point to where the first ball landed and starts the next round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BallManager : MonoBehaviour {

	public static BallManager scrStatic_ballManager;

	[Header ("References")]
	public GameObject go_prefabBall;
	public BallMovement scr_initialBallMovement;
	public BallCollision scr_initialBallCollision;
	public AimVisual scr_aimVisual;
	public GameObject go_ballsNumberParent;
	public TextMesh txtMesh_ballsNumber;
	public FastForwardManager scr_fastForwardManager;
	public GameObject go_extraBallCountFloatingText;

	BallMovement scr_currentBallMovement;
	BallCollision scr_currentBallCollision;

	Vector3 v3_currentBallReleasePosition;
	[HideInInspector] public Vector3 v3_ballLandPosition;

	public int i_extraBallCount;
	[HideInInspector] public int i_extraBallCountToBe; // <-- used to add text to screen



	Vector2 direction;

	[HideInInspector] public bool b_canShoot;
	public float f_ballFlySpeed = 5;
	public float f_spawnExtraBallWait = 0.25f;
	public float f_waitBefore_enableFloorCollision = 0.1f;

    /// <summary>
    /// This stays true until the first ball of a turn lands, and SetAndResetVariables sets it again
    /// for the next turn.
    /// </summary>
    [HideInInspector] public bool b_areWeWaitingForFirstBallToLand = true;
    public float f_distanceThresholdBetween_ballToLand_andFirstBallToLand = 0.5f;
    public float f_moveBallToFirstLandedBallRate = 0.1f;

	int i_currentBallIndex;
	[HideInInspector] public int i_currentBallCount;
	/// <summary>
	/// Counts extra-ball pickups that are still falling; the turn cannot end while this is above
	/// zero.
	/// </summary>
	[HideInInspector] public int i_extraBallsThatNeedToLand;
	[HideInInspector] public int i_currentlyReturnedExtraBallCount;

	/// <summary>
	/// Holds the balls still in flight, which fast-forward scales; BallCollision removes each one
	/// when it lands.
	/// </summary>
	[HideInInspector] public List <Rigidbody2D> rbList_ballsInPlay = new List <Rigidbody2D> ();
	[HideInInspector] public List <GameObject> goList_extraPowerUpBallsInPlay = new List <GameObject> ();

	void Awake () {
		scrStatic_ballManager = this;
	}

	// Use this for initialization
	void Start () {
		scr_currentBallMovement = scr_initialBallMovement;
		scr_currentBallCollision = scr_initialBallCollision;
		v3_currentBallReleasePosition = scr_initialBallMovement.transform.position;
		i_currentBallCount = 1 + i_extraBallCount;	// amount of extra balls + the initial one		
		SetBallNumberTextStuff (true, true, i_currentBallCount, true);
	}

	public void CalculateDragAngle (Vector3 startDrag, Vector3 endDrag) {
		// The direction points from the drag end back to its start, so dragging down aims up. The
		// z value is dropped before normalizing.
		direction = ((Vector2)(startDrag - endDrag)).normalized;
	}

	public void StartReleasingBalls () {
        scr_fastForwardManager.WaitBefore_EnableFFButton();
        scr_currentBallMovement.SetMovement (true, false, 1, direction);
		scr_currentBallCollision.StartWaitBefore_EnableFloorCollision (f_waitBefore_enableFloorCollision);
		// This count is the number of balls not yet released, shown on the label. Example: with 3
		// extra balls it starts at 4, drops to 3 here and reaches 0 after the third spawn, which
		// hides the label.
		i_currentBallCount--;
		rbList_ballsInPlay.Add (scr_currentBallMovement.GetComponent <Rigidbody2D> ());

		if (i_extraBallCount > 0) {
			i_currentBallIndex = 0;
			if (MyDebugManager.scrStatic_myDebugManager.b_debugAll) MonoBehaviour.print ("Amount of extra balls to spawn: " + i_extraBallCount);
			SpawnExtraBalls (); 
		} else
			SetBallNumberTextStuff (false, false, i_currentBallCount, false);
	}

	void SpawnExtraBalls () {
		// Each coroutine spawns one ball and calls this again, so balls leave f_spawnExtraBallWait
		// apart until the index reaches i_extraBallCount.
		if (i_currentBallIndex < i_extraBallCount) StartCoroutine (WaitBefore_SpawnExtraBalls ());
	}
	IEnumerator WaitBefore_SpawnExtraBalls () {
		yield return new WaitForSeconds (f_spawnExtraBallWait);
		GameObject go_ballInstance = Instantiate (go_prefabBall, v3_currentBallReleasePosition, Quaternion.identity);
		BallMovement scr_ballMovement = go_ballInstance.GetComponent <BallMovement> ();
		// Balls spawned after fast-forward was pressed start at the faster speed and are marked as
		// sped up, so the button does not scale them a second time.
		if (scr_fastForwardManager.b_fastForwarded) scr_ballMovement.SetMovement (true, true, scr_fastForwardManager.f_fastForwardSpeed, direction);
		else scr_ballMovement.SetMovement (true, false, 1, direction);

		BallCollision scrInst_ballCollision = go_ballInstance.GetComponent <BallCollision> ();
		scrInst_ballCollision.StartWaitBefore_EnableFloorCollision (f_waitBefore_enableFloorCollision);
		rbList_ballsInPlay.Add (go_ballInstance.GetComponent <Rigidbody2D> ());

		i_currentBallCount--;
		SetBallNumberTextStuff (false, true, i_currentBallCount, true);
		CheckIfWeShouldDisableBallTextNumber ();
		i_currentBallIndex++;
		SpawnExtraBalls ();
	}

	public void OnExtraBallReturned () {
		if (MyDebugManager.scrStatic_myDebugManager.b_debugAll) MonoBehaviour.print ("extra returned");
		i_currentlyReturnedExtraBallCount++;
		if (MyDebugManager.scrStatic_myDebugManager.b_debugAll) MonoBehaviour.print ("i_currentlyReturnedExtraBallCount = " + i_currentlyReturnedExtraBallCount);
		if (MyDebugManager.scrStatic_myDebugManager.b_debugAll) MonoBehaviour.print ("i_extraBallCount = " + i_extraBallCount);
		// The turn ends only when every extra ball has slid back and every pickup drop has landed.
		// All three report methods test this because any of these events can come last.
		if (i_currentlyReturnedExtraBallCount == i_extraBallCount && i_extraBallsThatNeedToLand == 0) {
			SetAndResetVariables ();
		}
	}
	public void OnSingleBallReturned () {
		if (i_currentlyReturnedExtraBallCount == i_extraBallCount && i_extraBallsThatNeedToLand == 0) {
			SetAndResetVariables ();
		}
	}
	public void OnExtraBallLanded () {
		i_extraBallsThatNeedToLand--;
		// This check also needs the first ball to have landed, so a drop landing while balls are
		// still flying does not end the turn.
		if (i_currentlyReturnedExtraBallCount == i_extraBallCount && i_extraBallsThatNeedToLand == 0 &&
			!b_areWeWaitingForFirstBallToLand) {
			SetAndResetVariables ();
		}
	}

	void SetAndResetVariables () {
		// give extra ball 
		if (i_extraBallCountToBe > 0) {
			CreateExtraBallFloatingText ();
		}
        b_areWeWaitingForFirstBallToLand = true;
		// Example: 3 extra balls plus 2 pickups give 5 extra balls, a label of x6 and a "+2" text
		// above the landing point.
		i_extraBallCount += i_extraBallCountToBe; 
		i_currentBallCount = 1 + i_extraBallCount;
		i_extraBallCountToBe = 0;
		i_currentlyReturnedExtraBallCount = 0;
		v3_currentBallReleasePosition = v3_ballLandPosition;
		scr_aimVisual.SetAimVisualPosition (v3_currentBallReleasePosition);

		if (goList_extraPowerUpBallsInPlay.Count > 0) {
			for (int i = 0; i < goList_extraPowerUpBallsInPlay.Count; i++) {
				Destroy (goList_extraPowerUpBallsInPlay [i]);
			}
			goList_extraPowerUpBallsInPlay.Clear ();
		}

		SetBallNumberTextStuff (true, true, i_currentBallCount, true);

		RoundManager.scrStatic_roundManager.StartNewRound ();
	}

    /// <summary>
    /// The landed ball becomes the one launched next turn, and its position is the target the other
    /// balls slide toward.
    /// </summary>
    public void SetNewBroodBall (GameObject go) {
        scr_currentBallCollision = go.GetComponent<BallCollision>();
        scr_currentBallMovement = go.GetComponent<BallMovement>();
        v3_ballLandPosition = go.transform.position;
    }

	void CreateExtraBallFloatingText () {
		GameObject go = Instantiate (go_extraBallCountFloatingText, new Vector3 (v3_ballLandPosition.x, 
						v3_ballLandPosition.y + 0.2f, v3_ballLandPosition.z), Quaternion.identity);
		go.GetComponent <TextMesh> ().text = "+" + i_extraBallCountToBe;
	}

	/// <summary>
	/// The pos and text arguments choose which parts to update; the parent is shown or hidden by
	/// state in either case.
	/// </summary>
	void SetBallNumberTextStuff (bool pos, bool text, int ballNumber, bool state) {
		if (pos) go_ballsNumberParent.transform.position = v3_currentBallReleasePosition;
		if (text) txtMesh_ballsNumber.text = "x" + ballNumber;
		go_ballsNumberParent.SetActive (state);
	}

	void CheckIfWeShouldDisableBallTextNumber () {
		if (i_currentBallCount == 0) 
			SetBallNumberTextStuff (false, false, -1, false);
	}
}
