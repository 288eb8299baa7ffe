/*
 * Turns a mouse or touch drag into a shot while BallManager allows shooting. A press records the
 * world start point. On release, if AimVisual accepts it, shooting is blocked, the aim visual is
 * hidden, and the start and end points go to BallManager to set the angle and start releasing
 * balls.
 */
using UnityEngine;

public class MyPlayerInput : MonoBehaviour
{
	// Reference(s)
	private BallManager scr_ballManager;
	public AimVisual scr_aimVisual;
	public GameObject go_debug;

	// Public bool(s)
	public bool b_debugDrag = false;

	// Private var(s)
	private Vector3 v3_startDrag;
	private Vector3 v3_continuousDrag;
	private Vector3 v3_endDrag;

	void Start()
	{
		// Set reference(s)
		scr_ballManager = BallManager.scrStatic_ballManager;
	}

	void Update()
	{
		if (scr_ballManager.b_canShoot)
		{
			CheckInput();
		}
	}

	void CheckInput()
	{
		// Start drag
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			v3_startDrag = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			// Debug
			if (b_debugDrag)
			{
				Instantiate(go_debug, v3_startDrag, Quaternion.identity);
			}
		}

		// End drag
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{
			if (scr_aimVisual.CanWeReleaseBall())
			{
				// Cleared before anything else so Update skips input until the round code sets it
				// again.
				scr_ballManager.b_canShoot = false;

				v3_endDrag = Camera.main.ScreenToWorldPoint(Input.mousePosition);

				// Debug
				if (b_debugDrag)
				{
					Instantiate(go_debug, v3_endDrag, Quaternion.identity);
				}

				scr_aimVisual.b_canEnableVisual = false;
				scr_aimVisual.SetVisualState(false);
				scr_ballManager.CalculateDragAngle(v3_startDrag, v3_endDrag);
				scr_ballManager.StartReleasingBalls();
			}
		}
	}
}
