/*
 * Offers a fast-forward button during a turn. The button appears a set time after launch, and
 * pressing it multiplies the velocity of balls in flight by f_fastForwardSpeed. ResetTime hides it
 * and stops any pending reveal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FastForwardManager : MonoBehaviour {

	public GameObject go_fstFrwdButton;

	public bool b_fastForwarded;

    public float f_timeBeforeYouCanEnableFastForward = 2.0f;
    public float f_fastForwardSpeed = 2f;

    public void WaitBefore_EnableFFButton () {
        StartCoroutine(WaitBefore_EnableFastForwardButton());
    }
    
	IEnumerator WaitBefore_EnableFastForwardButton () {
		yield return new WaitForSeconds (f_timeBeforeYouCanEnableFastForward);
		go_fstFrwdButton.SetActive (true);
	}

	public void Button_FastForward () {
		b_fastForwarded = true;
		for (int i = 0; i < BallManager.scrStatic_ballManager.rbList_ballsInPlay.Count; i++) {
			// Balls already spawned at fast speed are skipped, so none is scaled twice.
			if (!BallManager.scrStatic_ballManager.rbList_ballsInPlay [i].GetComponent <BallMovement> ().b_haveWeBeenSpedUp)
				BallManager.scrStatic_ballManager.rbList_ballsInPlay [i].velocity *= f_fastForwardSpeed;
		}
		go_fstFrwdButton.SetActive (false);
	}

	public void ResetTime () {
		StopAllCoroutines ();
		go_fstFrwdButton.SetActive (false);
		b_fastForwarded = false;
	}
}
