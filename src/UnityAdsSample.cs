/*
 * Persists across scene loads, initializes Unity Ads on start, and on ShowUnityVideo waits frame
 * by frame until an ad is ready, then shows it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAdsSample : MonoBehaviour
{

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    void Update()
    {

    }

    public void ShowUnityVideo()
    {
        StartCoroutine(ShowAdWhenReady());
    }

    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.isReady(null))
            yield return null;

        Advertisement.Show();

    }
}
