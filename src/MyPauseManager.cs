/*
 * Toggles the pause panel, freezes or resumes time, and offers restart, main menu, sound, rating
 * and ad removal buttons. Pausing sets Time.timeScale to 0 and may show an interstitial. Restart
 * and MainMenu set timeScale back to 1 before leaving the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(AudioSource))]
public class MyPauseManager : MonoBehaviour
{
	public GameObject go_pauseStuff;
	public GameObject[] goArray_uiToDisableOnPause;
	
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
	/// The panel is flipped first so the loop and the timeScale branch both read its new state.
	/// Each listed UI object gets the opposite of that state, hidden while paused and shown again
	/// on resume.
	/// </summary>
	public void Button_SetPauseUIState()
	{
		go_pauseStuff.SetActive(!go_pauseStuff.activeInHierarchy);

		for (int i = 0; i < goArray_uiToDisableOnPause.Length; i++)
		{
			goArray_uiToDisableOnPause[i].SetActive(!go_pauseStuff.activeInHierarchy);
		}

		if (go_pauseStuff.activeInHierarchy)
		{
			Time.timeScale = 0;
			if (PlayerPrefs.GetInt("ADS", 0) == 0)
			{
				FindObjectOfType<Ads>().ShowInterstitial();
			}
			ToggleMusicImg();
		}
		else
		{
			Time.timeScale = 1;
		}

		ClickSfx();
	}

	public void Button_Restart()
	{
		// The time scale is restored before the coroutine starts, because WaitForSeconds in
		// WaitLoad counts scaled time and would never finish at a scale of 0.
		Time.timeScale = 1f;
		ClickSfx();
		StartCoroutine (WaitLoad (2));
	}

	public void Button_MainMenu()
	{
		Time.timeScale = 1;
		ClickSfx();
		StartCoroutine (WaitLoad (1));
	}

	IEnumerator WaitLoad(int Scene){
		yield return new WaitForSeconds(0.2F);
		SceneManager.LoadScene(Scene);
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

	public void ClickSfx()
	{
		if (PlayerPrefs.GetInt ("Music", 1) == 1)
		{
			GameObject.Find("ClickSFX").GetComponent<AudioSource>().Play ();
		}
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

}
