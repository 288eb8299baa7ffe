using UnityEngine;

public class SFXController : MonoBehaviour
{
    public AudioClip mBallHitSfx, mCoinPickSfx, mBallPickSfx;
    void Start()
    {
    }

    public void CreateBallHitSfx()
    {
        GameObject soundManager = new GameObject();
        soundManager.name = "BallHitSfx";
        soundManager.transform.parent = this.transform;
        AudioSource audioSorce = soundManager.AddComponent<AudioSource>();
        audioSorce.clip = mBallHitSfx;
        audioSorce.loop = false;
        audioSorce.Play();
        Destroy(soundManager, 1f);
    }
    public void CreateCoinPickSfx()
    {
        GameObject soundManager = new GameObject();
        soundManager.name = "CoinPickSfx";
        soundManager.transform.parent = this.transform;
        AudioSource audioSorce = soundManager.AddComponent<AudioSource>();
        audioSorce.clip = mCoinPickSfx;
        audioSorce.loop = false;
        audioSorce.Play();
        Destroy(soundManager, 1f);
    }
    public void CreateBallPickSfx()
    {
        GameObject soundManager = new GameObject();
        soundManager.name = "BallPickSfx";
        soundManager.transform.parent = this.transform;
        AudioSource audioSorce = soundManager.AddComponent<AudioSource>();
        audioSorce.clip = mBallPickSfx;
        audioSorce.loop = false;
        audioSorce.Play();
        Destroy(soundManager, 1f);
    }
}
