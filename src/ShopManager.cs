/*
 * Lets the player buy coin packs, watch a video ad, and buy or pick one of nine ball colours.
 * Ownership is stored as "Ball1" to "Ball9" and the choice as "SelectedBall", with ball 1 free.
 * Prices are paid straight out of the "coinsScore" key. Selected tints the ball prefab and updates
 * the lock and outline on each button, using arrays indexed from the ball number minus 1.
 */
using System.Collections;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(AudioSource))]
public class ShopManager : MonoBehaviour 
{
    public GameObject ballPrefab;
    public GameObject[] ballButtons;
    public Color[] ballColors;
    public GameObject lessCoins;


/// <summary>
/// Selected runs once per owned ball, each time with the same saved choice; if no ball key is 1,
/// the buttons are left as they are.
/// </summary>
void OnEnable() 
{
    for(int i = 1; i <= 9; i++)
    {
        if(PlayerPrefs.GetInt("Ball" + i, 0) == 1)
        {
            Selected(PlayerPrefs.GetInt("SelectedBall",1));
        }
    }
}

public void BuyCoinPack1()
{
    ClickSfx();
    Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaTest.goods[1].ItemId); 
}

public void BuyCoinPack2()
{
    ClickSfx();
    Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaTest.goods[2].ItemId); 
}

public void BuyCoinPack3()
{
    ClickSfx();
    Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaTest.goods[3].ItemId); 
}

public void WatchVideo()
{
    ClickSfx();
    FindObjectOfType<Ads>().ShowVideo();
}

/// <summary>
/// Ball 2 costs 50, balls 3 to 6 cost 200, and 7 and up cost 300. With 250 coins, buying ball 4
/// leaves 50. If the key is still 0 afterwards, the warning flashes for 0.35 seconds.
/// </summary>
public void SelectBall(int index)
{
    ClickSfx();
    if (index == 1) 
    {
        Selected(index);
    } 
    else if(PlayerPrefs.GetInt("Ball"+index, 0) == 0)
    {
        if(index == 2 && PlayerPrefs.GetInt("coinsScore") >= 50) 
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") - 50);
            PlayerPrefs.SetInt("Ball"+index, 1);
            Selected(index);
        }
        if((index >= 3 && index <= 6) && PlayerPrefs.GetInt("coinsScore") >= 200)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") - 200);
            PlayerPrefs.SetInt("Ball"+index, 1);
            Selected(index);
        }
        if(index >= 7 && PlayerPrefs.GetInt("coinsScore") >= 300)
        {
            PlayerPrefs.SetInt("coinsScore", PlayerPrefs.GetInt("coinsScore") - 300);
            PlayerPrefs.SetInt("Ball"+index, 1);
            Selected(index);
        }
        if(PlayerPrefs.GetInt("Ball"+index, 0) == 0) StartCoroutine(Warning());
    }
    else if(PlayerPrefs.GetInt("Ball"+index, 0) == 1)
    {
        Selected(index);
    }
}

 IEnumerator Warning()
 {
    lessCoins.SetActive(true);

    yield return new WaitForSeconds(0.35f);

    lessCoins.SetActive(false);
 }

void Selected(int index)
{
    for(int i = 1; i <= 9; i++)
    {
        if(i == index) 
        {
            ballPrefab.GetComponent<SpriteRenderer>().color = ballColors[index-1];
            if(index != 1) ballButtons[index-1].transform.Find("Lock").gameObject.SetActive(false);
            ballButtons[index-1].GetComponent<Outline>().enabled = true;
            PlayerPrefs.SetInt("SelectedBall",index);
        }
        else 
        {
            if(PlayerPrefs.GetInt("Ball"+i, 0) == 1) {ballButtons[i-1].transform.Find("Lock").gameObject.SetActive(false);}
            ballButtons[i-1].GetComponent<Outline>().enabled = false;
        }
    }
    // Saves the changes, then refreshes the menu coin label, so a MainMenuManager must be in the
    // scene.
    PlayerPrefs.Save();
    FindObjectOfType<MainMenuManager>().GetAndSetCoinsScore();
}

public void ClickSfx()
    {
	if (PlayerPrefs.GetInt ("Music", 1) == 1)
	{
		GameObject.Find("ClickSFX").GetComponent<AudioSource>().Play ();
	}
    }
}
