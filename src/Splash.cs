/*
 * Waits three seconds after the scene starts, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(1);
    }

    void Update()
    {
    }
}
