using UnityEngine;

public class ExtraBallDrop : MonoBehaviour {

	Rigidbody2D rb;

	void Awake () {
		rb = GetComponent <Rigidbody2D> ();
	}

	// This is called when coliding with the floor
	void OnCollisionEnter2D (Collision2D col) {
		// Each floor contact calls OnExtraBallLanded, which lowers the pending count.
		if (col.collider.tag == "floor") {
			// freeze movement
			rb.isKinematic = true;
			// register with extra ball manager
			BallManager.scrStatic_ballManager.OnExtraBallLanded ();
		}
	}
}
