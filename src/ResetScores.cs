/*
 * Deletes the saved best round and coin keys from PlayerPrefs, optionally printing the values
 * before and after.
 */
using UnityEngine;

public class ResetScores : MonoBehaviour
{
	public bool b_debugMore;

	public void Function_ResetScores()
	{
		// Debug
		if (b_debugMore)
		{
			print("bestRoundScore BEFORE delete = " + PlayerPrefs.GetInt("bestRoundScore"));
			print("coinsScore BEFORE delete = " + PlayerPrefs.GetInt("coinsScore"));
		}

		// Perform
		PlayerPrefs.DeleteKey("bestRoundScore");
		PlayerPrefs.DeleteKey("coinsScore");

		// Debug
		if (b_debugMore)
		{
			// After deletion GetInt returns its default of 0, while MySaveData will report a best
			// round of 1.
			print("bestRoundScore AFTER delete = " + PlayerPrefs.GetInt("bestRoundScore"));
			print("coinsScore AFTER delete = " + PlayerPrefs.GetInt("coinsScore"));
		}

		print("Successfully reset 'bestRoundScore' and 'coinsScore'.");
	}
}
