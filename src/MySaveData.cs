using UnityEngine;

public class MySaveData : MonoBehaviour
{
	public static MySaveData scrPersistent_mySaveData; // static reference

	/// <summary>
	/// Keeps the first instance across scene loads; any later copy destroys its own GameObject.
	/// </summary>
	void Awake()
	{
		// Singleton
		if (scrPersistent_mySaveData == null)
		{
			// Assign static reference
			scrPersistent_mySaveData = this;

			// Let this script / gameObject remain as its destroyed on load
			DontDestroyOnLoad(gameObject);
		}
		// If another instance of this script exists, than destroy this one
		else
		{
			Destroy(gameObject);
		}
	}

	// -------------------------------
	// SCORE / SAVE DATA
	// -------------------------------

	public int GetBestRoundScore()
	{
		if (PlayerPrefs.HasKey("bestRoundScore"))
		{
			return PlayerPrefs.GetInt("bestRoundScore");
		}

		// With no saved key the best round is 1, while GameStuff starts the current round at 0.
		return 1;
	}

	public int GetCoinsScore()
	{
		if (PlayerPrefs.HasKey("coinsScore"))
		{
			return PlayerPrefs.GetInt("coinsScore");
		}

		return 0; // 0 == intial starting score
	}
}
