/*
 * While b_canReset is true, pressing R reloads the active scene by its build index, restarting the
 * game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyCommands : MonoBehaviour 
{
	// Public bool(s)
	public bool b_canReset;

	void Update()
	{
		if (b_canReset)
		{
			// Reset game
			if (Input.GetKeyDown(KeyCode.R))
			{
				SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
			}
		}
	}
}
