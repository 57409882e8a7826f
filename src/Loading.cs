/*
 * Loads the gameplay scene in the background, may show an interstitial ad, and then lets the scene
 * activate.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    private AsyncOperation m_Async;
    private void Start()
    {
        m_Async = SceneManager.LoadSceneAsync("Gameplay");
        m_Async.allowSceneActivation = false;
        StartCoroutine(LoadAds());
    }

    private IEnumerator LoadAds()
    {
        // An ad shows when the counter is 0, 3, 6 and so on, which is every third load.
        if (SceneController.s_AdsCounter % 3 == 0)
            AdMob_Manager.Instance.ShowInterstitial();
        SceneController.s_AdsCounter++;
        yield return null;
        GC.Collect();        
        m_Async.allowSceneActivation = true;
        yield return null;
    }
}
