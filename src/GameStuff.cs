/*
 * Holds the in-game round counter, best round, coin total and brick colour table, and pushes each
 * value to its UI Text. Awake publishes the instance through scrStatic_gameStuff so other scripts
 * can call it. Start then loads the saved best round and coins through MySaveData and builds the
 * nine colour entries. Round and best-round updates come from outside in pairs, increment first
 * and compare second. The best round and coins are written to the PlayerPrefs keys
 * "bestRoundScore" and "coinsScore" whenever they change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStuff : MonoBehaviour
{
	public static GameStuff scrStatic_gameStuff; // static reference

	private int i_bestRoundScore = 0;
	public Text txt_bestRoundScore;

	[HideInInspector]
	public int i_currentRound = 0;
	public Text txt_round;

	private int i_coins = 0;
	public Text txt_coins;

	[System.Serializable]
	public class BrickColors
	{
		public string str_range;
		public Color clr = new Color(1f, 1f, 1f, 1f); // white
	}
	[Header("References")]
	public List<BrickColors> classList_brickColors = new List<BrickColors>();

	void Awake()
	{
		// Assign static reference
		scrStatic_gameStuff = this;
	}

	void Start()
	{
		// Set coins text UI numbers
		txt_coins.text = "" + i_coins;

		GetAndSetBestRoundScore();
		GetAndSetCoinsScore();
		SetBrickColorsList();
	}

	void SetBrickColorsList()
	{
		BrickColors s0 = new BrickColors();
		s0.str_range = "1-4";
		s0.clr = new Color(1f, 0.703f, 0f, 1f);
		classList_brickColors.Add(s0);
		BrickColors s1 = new BrickColors();
		s1.str_range = "5-12";
		s1.clr = new Color(0.859f, 0.267f, 0.216f, 1f);
		classList_brickColors.Add(s1);
		BrickColors s2 = new BrickColors();
		s2.str_range = "13-20";
		s2.clr = new Color(0.914f, 0.118f, 0.388f, 1f);
		classList_brickColors.Add(s2);
		BrickColors s3 = new BrickColors();
		s3.str_range = "21-30";
		s3.clr = new Color(0.612f, 0.153f, 0.69f, 1f);
		classList_brickColors.Add(s3);
		BrickColors s4 = new BrickColors();
		s4.str_range = "31-40";
		s4.clr = new Color(0.404f, 0.227f, 0.718f, 1f);
		classList_brickColors.Add(s4);
		BrickColors s5 = new BrickColors();
		s5.str_range = "41-50";
		s5.clr = new Color(0.247f, 0.318f, 0.71f, 1f);
		classList_brickColors.Add(s5);
		BrickColors s6 = new BrickColors();
		s6.str_range = "51-60";
		s6.clr = new Color(0f, 0.737f, 0.831f, 1f);
		classList_brickColors.Add(s6);
		BrickColors s7 = new BrickColors();
		s7.str_range = "61+";
		s7.clr = new Color(0f, 0.588f, 0.533f, 1f);
		classList_brickColors.Add(s7);
		BrickColors s8 = new BrickColors();
		s8.str_range = "default";
		s8.clr = new Color(1f, 1f, 1f, 1f);
		classList_brickColors.Add(s8);
	}

	/// <summary>
	/// Maps a brick value to a colour by range: 1-4 gives entry 0, 5-12 entry 1, and so on up to 61
	/// and above for entry 7, while zero or negative values fall through to entry 8, white. For
	/// example, 13 passes the 12-to-21 check and returns entry 2.
	/// </summary>
	public Color ReturnColor_BasedOnBrickValue(int val)
	{
		Color newClr = new Color();
		if (val > 0 && val < 5)
		{
			newClr = classList_brickColors[0].clr;
		}
		else if (val > 4 && val < 13)
		{
			newClr = classList_brickColors[1].clr;
		}
		else if (val > 12 && val < 21)
		{
			newClr = classList_brickColors[2].clr;
		}
		else if (val > 20 && val < 31)
		{
			newClr = classList_brickColors[3].clr;
		}
		else if (val > 30 && val < 41)
		{
			newClr = classList_brickColors[4].clr;
		}
		else if (val > 40 && val < 51)
		{
			newClr = classList_brickColors[5].clr;
		}
		else if (val > 50 && val < 61)
		{
			newClr = classList_brickColors[6].clr;
		}
		else if (val > 60)
		{
			newClr = classList_brickColors[7].clr;
		}
		else
		{
			newClr = classList_brickColors[8].clr;
		}

		return newClr;
	}

	/// <summary>
	/// Only a round above the stored best changes anything. With no saved key MySaveData reports a
	/// best of 1, so round 1 leaves it alone and round 2 is the first to be shown and saved.
	/// </summary>
	public void SetBestRoundScoreTextUI()
	{
		if (i_currentRound > i_bestRoundScore)
		{
			i_bestRoundScore = i_currentRound;
			txt_bestRoundScore.text = "" + i_bestRoundScore;

			// Save best round score
			PlayerPrefs.SetInt("bestRoundScore", i_bestRoundScore);
		}
	}
	void GetAndSetBestRoundScore()
	{
		i_bestRoundScore = MySaveData.scrPersistent_mySaveData.GetBestRoundScore();
		if (MyDebugManager.scrStatic_myDebugManager.b_debugAll == true)
		{
			print("Loaded best round score = " + i_bestRoundScore);
		}
		// Set round text UI numbers
		txt_bestRoundScore.text = "" + i_bestRoundScore;
	}

	public void IncreaseAndSetRoundTextUI()
	{
		i_currentRound++;
		// Set round text UI numbers
		txt_round.text = "" + i_currentRound;
	}

	public void IncreaseAndSetCoinsTextUI()
	{
		i_coins++;
		// Set coins text UI numbers
		txt_coins.text = "" + i_coins;

		// Save coins score
		PlayerPrefs.SetInt("coinsScore", i_coins);
	}
	void GetAndSetCoinsScore()
	{
		i_coins = MySaveData.scrPersistent_mySaveData.GetCoinsScore();
		if (MyDebugManager.scrStatic_myDebugManager.b_debugAll == true)
		{
			print("Loaded coins score = " + i_coins);
		}
		// Set coins text UI numbers
		txt_coins.text = "" + i_coins;
	}
}
