/*
 * Holds one brick's hit points, shown as text and as a color from GameStuff, and its row count,
 * which BrickManager raises on each new spawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class Brick : MonoBehaviour {

	public TextMesh tm_health;
	public GameObject go_deathParticle;
	public int i_health; 
	public int i_brickRow;

	SpriteRenderer sr_brick;

	void Awake () {
		sr_brick = transform.Find ("img").GetComponent <SpriteRenderer> ();
	}

	void Start () {
		tm_health.text = "" + i_health;
	}

	public void GetHit () {
		i_health--;
		// At zero the brick leaves BrickManager's list before it is destroyed, so later row checks
		// skip it.
		if (i_health <= 0) Death ();
		else {
			tm_health.text = "" + i_health;
			UpdateColor ();
		}
	}

	void UpdateColor () {
		sr_brick.color = GameStuff.scrStatic_gameStuff.ReturnColor_BasedOnBrickValue (i_health);
	}

	void Death () {		
		BrickManager.scrStatic_brickManager.scrList_spawnedBricks.Remove (this);
		Instantiate (go_deathParticle, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}

	public void CheckIfWeAreAtEnd () {
		// Reaching row 8 flags the round as lost and adds this brick to RoundManager's list.
		if (i_brickRow == 8) {
			RoundManager.scrStatic_roundManager.b_losingRound = true;
			RoundManager.scrStatic_roundManager.scrList_endBricks.Add (this);
		} 
	}
}
