/*
 * Drives the main menu: shows the saved coin total, switches the sound button sprite and opens or
 * closes the language and shop panels. It hands purchases, restores, rating and leaderboard
 * requests to the store, browser and Leaderboard objects. Sound state and language live in the
 * PlayerPrefs keys "Music" and "ENGLISH", both read with a default of 1, so a fresh install counts
 * as sound on and English. Each button first calls ClickSfx, which plays only while "Music" is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;
[RequireComponent(typeof(AudioSource))]
public class MainMenuManager : MonoBehaviour
{
	// Coins
	int i_coins = 0;
	public Text txt_coins;

	public Sprite soundOffImgEng;
	public Sprite soundOnImgEng; 
	public Sprite soundOffImgArabic;
	public Sprite soundOnImgArabic;
    public GameObject mSoundBtnEng;
    public GameObject mSoundBtnArabic;
	public GameObject LanguageMenu;
	public GameObject ShopMenu;
	public GameObject ballPrefab;
	public Color ballColors;
		
	/// <summary>
	/// Only one of the two sound buttons is touched: the English one when "ENGLISH" is 1, the
	/// Arabic one otherwise.
	/// </summary>
	public void ToggleMusicImg() 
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
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    void Start() 
	{
		GetAndSetCoinsScore();
		ToggleMusicImg();
	}

	/// <summary>
	/// Public so ShopManager can refresh the label after spending coins.
	/// </summary>
	public void GetAndSetCoinsScore()
	{
		i_coins = MySaveData.scrPersistent_mySaveData.GetCoinsScore();
		if (MyDebugManager.scrStatic_myDebugManager.b_debugAll == true)
		{
			print("Loaded coins score = " + i_coins);
		}
		// Set coins text UI numbers
		txt_coins.text = "" + i_coins;
	}

	public void Button_Play()
	{
		ClickSfx();
		StartCoroutine (WaitLoad (2));
	}

	/// <summary>
	/// Waits 0.2 seconds of scaled time before loading the scene by build index; Play passes 2.
	/// </summary>
	IEnumerator WaitLoad(int Scene){
		yield return new WaitForSeconds(0.2F);
		SceneManager.LoadScene(Scene);
	}

	/// <summary>
	/// The click plays only when turning sound on, after "Music" is already 1, since ClickSfx
	/// checks that key.
	/// </summary>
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
		StoreInventory.BuyItem(SoomlaTest.goods[0].ItemId);
	}

	public void Button_Restore()
    {
		ClickSfx();
		SoomlaStore.RestoreTransactions();
	}

	public void Button_Language()
	{
		ClickSfx ();
		LanguageMenu.SetActive (true);
	}

	public void Button_Language_Close()
	{
		ClickSfx ();
		ToggleMusicImg();
		LanguageMenu.SetActive (false);
	}

	public void Button_Shop()
	{
		ClickSfx ();
		ShopMenu.SetActive(true);
	}

	public void Button_Shop_Close()
	{
		ClickSfx ();
		ShopMenu.SetActive(false);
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
