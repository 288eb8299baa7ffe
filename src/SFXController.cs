/*
 * Plays one-shot sound effects for a ball hit, a coin pick and a ball pick. Each call makes a new
 * child GameObject with its own AudioSource, plays the clip, and destroys the object one second
 * later. Because every call gets a separate source, sounds started close together overlap instead
 * of cutting each other off.
 */
using UnityEngine;

public class SFXController : MonoBehaviour
{
    public AudioClip mBallHitSfx, mCoinPickSfx, mBallPickSfx;
    void Start()
    {
    }

    public void CreateBallHitSfx()
    {
        GameObject sfxObject = new GameObject();
        sfxObject.name = "BallHitSfx";
        sfxObject.transform.parent = transform;
        AudioSource audioSource = sfxObject.AddComponent<AudioSource>();
        audioSource.clip = mBallHitSfx;
        audioSource.loop = false;
        audioSource.Play();
        // Any clip longer than one second is cut off when this object is destroyed.
        Destroy(sfxObject, 1f);
    }
    public void CreateCoinPickSfx()
    {
        GameObject sfxObject = new GameObject();
        sfxObject.name = "CoinPickSfx";
        sfxObject.transform.parent = transform;
        AudioSource audioSource = sfxObject.AddComponent<AudioSource>();
        audioSource.clip = mCoinPickSfx;
        audioSource.loop = false;
        audioSource.Play();
        Destroy(sfxObject, 1f);
    }
    public void CreateBallPickSfx()
    {
        GameObject sfxObject = new GameObject();
        sfxObject.name = "BallPickSfx";
        sfxObject.transform.parent = transform;
        AudioSource audioSource = sfxObject.AddComponent<AudioSource>();
        audioSource.clip = mBallPickSfx;
        audioSource.loop = false;
        audioSource.Play();
        Destroy(sfxObject, 1f);
    }
}
