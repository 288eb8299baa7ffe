/*
 * Handles a ball's contacts: brick hits damage the brick, extra-ball and coin pickups are
 * collected, and the first floor contact after launch ends the ball's flight. Floor contact only
 * counts after the delay that BallManager starts at each launch. The first ball to land becomes
 * the next launch ball, and later ones are stopped and left sliding toward it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallCollision : MonoBehaviour {

	private BallMovement scr_ballMovement;

	public GameObject go_extraBallDrop;
	public GameObject go_extraBallParticle;

	public bool b_checkFloorCollision;
	public float f_yRestPos = -3.158f;

	// Use this for initialization
	void Awake () {
		scr_ballMovement = GetComponent<BallMovement> ();
	}

	void OnCollisionEnter2D (Collision2D col) {
		// The Brick component is taken from the collider's parent. Sounds play only while the
		// "Music" preference is 1, which is also its default when unset.
		if (col.collider.tag == "brick") {
			col.collider.transform.parent.GetComponent<Brick> ().GetHit ();
			if (PlayerPrefs.GetInt ("Music", 1) == 1)
				FindObjectOfType<SFXController> ().CreateBallHitSfx ();
		}

		if (b_checkFloorCollision) {				
			if (col.collider.tag == "floor") {
				// Landed: the next launch sets this again after its delay.
				b_checkFloorCollision = false;
				// Only the first ball to land in a turn sees this flag true. If no extra balls are
				// out and no pickups are falling, OnSingleBallReturned ends the turn at once.
				if (BallManager.scrStatic_ballManager.b_areWeWaitingForFirstBallToLand) {
					SetSpeedAndYPos ();
					BallManager.scrStatic_ballManager.SetNewBroodBall (gameObject);
					BallManager.scrStatic_ballManager.b_areWeWaitingForFirstBallToLand = false;
					BallManager.scrStatic_ballManager.OnSingleBallReturned ();
				} else {
					SetSpeedAndYPos ();
					scr_ballMovement.b_movingBallTowardsFirstLandedBall = true;
				}

				// Landed balls leave the list, so fast-forward no longer scales their velocity.
				BallManager.scrStatic_ballManager.rbList_ballsInPlay.Remove (GetComponent<Rigidbody2D> ());
			}			
			enabled = false;
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "powerUp_extraBall") {
			// The first counter adds balls when the turn ends. The second holds the turn open
			// until ExtraBallDrop reports that the drop reached the floor.
			BallManager.scrStatic_ballManager.i_extraBallCountToBe++;
			BallManager.scrStatic_ballManager.i_extraBallsThatNeedToLand++;
			GameObject go_extraBallDropClone = Instantiate (go_extraBallDrop, new Vector3(col.transform.position.x, 
				col.transform.position.y, col.transform.position.z), Quaternion.identity);
			go_extraBallDropClone.GetComponent<Rigidbody2D> ().velocity = Vector2.up * 1.5f;
			BallManager.scrStatic_ballManager.goList_extraPowerUpBallsInPlay.Add (go_extraBallDropClone);
			Instantiate (go_extraBallParticle, new Vector3 (col.transform.position.x, 
				col.transform.position.y, col.transform.position.z - 1), go_extraBallParticle.transform.rotation);
			Destroy (col.transform.parent.gameObject);
			if (PlayerPrefs.GetInt ("Music", 1) == 1)
				FindObjectOfType<SFXController> ().CreateBallPickSfx ();
		} else if (col.tag == "coin") {
			GameStuff.scrStatic_gameStuff.IncreaseAndSetCoinsTextUI ();
			Destroy (col.transform.parent.gameObject);
			if (PlayerPrefs.GetInt ("Music", 1) == 1)
				FindObjectOfType<SFXController> ().CreateCoinPickSfx ();
		}
	}

	void SetSpeedAndYPos () {
		scr_ballMovement.SetMovement (false, false, 1, Vector3.zero);
		// Stops the ball and sets it at the rest height, so every landed ball, and the recorded
		// landing point, share the same y.
		transform.position = new Vector3 (transform.position.x, f_yRestPos, transform.position.z);
	}

	public void StartWaitBefore_EnableFloorCollision (float wait) {
		StartCoroutine (WaitBefore_EnableFloorCollision (wait));
	}

	IEnumerator WaitBefore_EnableFloorCollision (float wait) {
		yield return new WaitForSeconds (wait);
		b_checkFloorCollision = true;
	}
}
