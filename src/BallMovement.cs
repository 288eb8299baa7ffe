/*
 * Sets a ball's launch or rest velocity. While the ball flies, it adds a downward pull each frame
 * that starts after a delay and then doubles on a timer. After landing, a ball that did not land
 * first slides sideways toward the first ball's landing point and is destroyed once it is close
 * enough.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallMovement : MonoBehaviour {

	private Rigidbody2D rb;

	[Header ("Variables")]
    [HideInInspector] public bool b_movingBallTowardsFirstLandedBall;
    public Vector3 v3_currentVelocity;
	public float f_currentMagnitude;
    public float f_currentExtraY;
    /// <summary>
    /// This value is added to the y velocity every frame once the first delay passes. With the
    /// defaults it is -0.001 after 5 s, -0.002 after 10 s and -0.004 after 15 s.
    /// </summary>
    public float f_extraY = -0.001f;
    public float f_waitBefore_initialIncreaseYMovement = 5.0f;
    public float f_waitBefore_increaseYMovementMore = 5.0f;

	private bool b_moving;

	public bool b_haveWeBeenSpedUp;

	void Awake () {
		rb = GetComponent<Rigidbody2D> ();
	}

	void Update () {
		// debuggers
		v3_currentVelocity = rb.velocity;
		f_currentMagnitude = rb.velocity.magnitude;
        if (b_movingBallTowardsFirstLandedBall) MoveBallToFirstBallLanded();
        if (b_moving) rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y + f_currentExtraY);
    }

    public void SetMovement (bool moving, bool fastForward, float speedUpMultiplier, Vector3 dir)
	{
		if (moving) {
            StartCoroutine(WaitBefore_InitialIncreaseNegativeY());
            b_moving = true;
			if (fastForward) {
				b_haveWeBeenSpedUp = true;
				
				// The direction is scaled by the shared fly speed, and the Vector3's z is dropped
				// when it is assigned to the 2D velocity.
				rb.velocity = dir * BallManager.scrStatic_ballManager.f_ballFlySpeed * speedUpMultiplier;
			} else
				rb.velocity = dir * BallManager.scrStatic_ballManager.f_ballFlySpeed;
		} else {
            // This also halts the pull-down delays and clears the pull-down, and b_moving false
            // keeps Update from adding extra Y while the ball rests.
            StopAllCoroutines();
			b_moving = false;
			f_currentExtraY = 0;
			rb.velocity = dir * BallManager.scrStatic_ballManager.f_ballFlySpeed;
			b_haveWeBeenSpedUp = false;
		}		
	}

    void MoveBallToFirstBallLanded()
    {
        // Both balls rest at f_yRestPos, so this measures only the x and z gap. Each frame x moves
        // by rate × deltaTime × 0.5; with a rate of 0.1 that is 0.05 units per second.
        if (Vector3.Distance(transform.position, BallManager.scrStatic_ballManager.v3_ballLandPosition) > 
            BallManager.scrStatic_ballManager.f_distanceThresholdBetween_ballToLand_andFirstBallToLand)
        {
            Vector3 pos = transform.position;
            if (BallManager.scrStatic_ballManager.v3_ballLandPosition.x < transform.position.x)
            {
                pos.x -= BallManager.scrStatic_ballManager.f_moveBallToFirstLandedBallRate * (Time.deltaTime * 0.5f);
            }
            else
            {
                pos.x += BallManager.scrStatic_ballManager.f_moveBallToFirstLandedBallRate * (Time.deltaTime * 0.5f);
			}
            transform.position = pos;
        }
        else
        {
            // Reports before destroying itself, because BallManager may end the turn on this call.
            BallManager.scrStatic_ballManager.OnExtraBallReturned();
            Destroy(gameObject);
        }        
    }

    IEnumerator WaitBefore_InitialIncreaseNegativeY()
    {
        yield return new WaitForSeconds(f_waitBefore_initialIncreaseYMovement);
        f_currentExtraY = f_extraY;
        StartCoroutine(WaitBefore_IncreaseNegativeYMore());
    }

    IEnumerator WaitBefore_IncreaseNegativeYMore()
    {
        yield return new WaitForSeconds(f_waitBefore_increaseYMovementMore);
        // Each wait doubles the pull and starts itself again, repeating until SetMovement stops
        // all coroutines.
        f_currentExtraY *= 2;
        StartCoroutine(WaitBefore_IncreaseNegativeYMore());
    }
}
