using UnityEngine;

/// <summary>
/// Shows the aim while the player drags. The aim is the press point minus the current point, as
/// BallManager.CalculateDragAngle takes it, and is shown only while it rises at least
/// f_minAimAngle above the horizontal.
/// </summary>
public class AimVisual : MonoBehaviour
{
	// Reference(s)
	public GameObject go_visual;

	// Public var(s)
	public bool b_canEnableVisual;
	public float f_minAimAngle = 10f;

	// Private var(s)
	private Vector3 v3_startDrag;
	private bool b_validAim;

	void Update()
	{
		if (b_canEnableVisual)
		{
			// Start drag
			if (Input.GetKeyDown(KeyCode.Mouse0))
			{
				v3_startDrag = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			}

			// Follow drag
			if (Input.GetKey(KeyCode.Mouse0))
			{
				Vector2 v2_aim = v3_startDrag - Camera.main.ScreenToWorldPoint(Input.mousePosition);
				float f_aimAngle = Mathf.Atan2(v2_aim.y, Mathf.Abs(v2_aim.x)) * Mathf.Rad2Deg;
				// A drag of no length or a flat or downward aim is not a shot.
				b_validAim = v2_aim.magnitude > 0 && f_aimAngle >= f_minAimAngle;
				go_visual.transform.rotation = Quaternion.Euler(0, 0, Mathf.Atan2(v2_aim.y, v2_aim.x) * Mathf.Rad2Deg - 90);
				SetVisualState(b_validAim);
			}
		}
	}

	public bool CanWeReleaseBall()
	{
		return b_validAim;
	}

	public void SetVisualState(bool state)
	{
		go_visual.SetActive(state);
		// A hidden visual leaves no aim for the next release.
		if (!state) b_validAim = false;
	}

	public void SetAimVisualPosition(Vector3 pos)
	{
		transform.position = pos;
	}
}
