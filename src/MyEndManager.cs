/*
 * Shows the end-of-game panel with the final and best round, then offers replay, main menu, sound
 * toggle, rating, ad removal and leaderboard buttons. RoundManager calls
 * EnableEndScreenAndSetTexts after a lost round. The other methods mirror the pause and main menu
 * screens, reading the same "Music" and "ENGLISH" keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
[RequireComponent(typeof(AudioSource))]
public class MyEndManager : MonoBehaviour
{
	public GameObject go_pauseStuff;
	public Text txt_endRound;
	public Text txt_bestRoundScore;

	public Sprite soundOffImgEng;
	public Sprite soundOnImgEng; 
	public Sprite soundOffImgArabic;
	public Sprite soundOnImgArabic;
    public GameObject mSoundBtnEng;
    public GameObject mSoundBtnArabic;

	void ToggleMusicImg() 
	{
		if (PlayerPrefs.GetInt("Music", 1) == 1)
		{
			if (PlayerPrefs.GetInt("ENGLISH", 1) == 1)
			{
				mSoundBtnEng.GetComponent<Image>().sprite = soundOnImgEng;
			}
			else
			{
				mSoundBtnArabic.GetComponent<Image>().sprite = soundOnImgArabic;
			}
		}
		else
		{
			if (PlayerPrefs.GetInt("ENGLISH", 1) == 1)
			{
				mSoundBtnEng.GetComponent<Image>().sprite = soundOffImgEng;
			}
			else
			{
				mSoundBtnArabic.GetComponent<Image>().sprite = soundOffImgArabic;
			}
		}
	}

	/// <summary>
	/// The best round comes from the "bestRoundScore" key, which GameStuff writes as rounds pass
	/// it. An interstitial is shown only while "ADS" is 0. A round equal to or above the stored
	/// best posts that best, so with a best of 7 and round 7 the leaderboard still gets 7.
	/// </summary>
	public void EnableEndScreenAndSetTexts()
	{
		go_pauseStuff.SetActive(true);
		txt_endRound.text = "" + GameStuff.scrStatic_gameStuff.i_currentRound;
		txt_bestRoundScore.text = "" + PlayerPrefs.GetInt("bestRoundScore");
		ToggleMusicImg();
		if (PlayerPrefs.GetInt("ADS", 0) == 0)
		{
			FindObjectOfType<Ads>().ShowInterstitial();
		}
		if (GameStuff.scrStatic_gameStuff.i_currentRound >= PlayerPrefs.GetInt("bestRoundScore"))
		{
			FindObjectOfType<Leaderboard>().PostScore(PlayerPrefs.GetInt("bestRoundScore"));
		}
	}

	public void Button_Replay()
	{
		ClickSfx();
		StartCoroutine (WaitLoad (2));
	}

	/// <summary>
	/// Scene 2 is used for replay and scene 1 for the main menu, each loaded after 0.2 seconds.
	/// </summary>
	IEnumerator WaitLoad(int Scene){
		yield return new WaitForSeconds(0.2F);
		SceneManager.LoadScene(Scene);
	}

	public void Button_MainMenu()
	{
		ClickSfx();
		StartCoroutine (WaitLoad (1));
	}

	public void Button_SoundOnOff()
	{
		if (PlayerPrefs.GetInt("Music", 1) == 1)
		{
			PlayerPrefs.SetInt("Music", 0);
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetInt("Music", 1);
			PlayerPrefs.Save();
			ClickSfx();
		}
		ToggleMusicImg();
	}

	public void Button_Thumbs()
    {
		ClickSfx();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bouncegame");
    }

	public void Button_NoAds()
	{
		ClickSfx();
		Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaTest.goods[0].ItemId);
	}

	public void Button_Leaderboard()
	{
		ClickSfx();
		FindObjectOfType<Leaderboard>().GetLeaderboard();
	}

	public void ClickSfx()
	{
		if (PlayerPrefs.GetInt ("Music", 1) == 1)
		{
			GameObject.Find("ClickSFX").GetComponent<AudioSource>().Play ();
		}
	}
}
