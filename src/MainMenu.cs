/*
 * Runs the main menu. Start plays the background music, PlayFun starts a delayed load of the car
 * selection scene through LoadAds, and RateUs sets the RateUs key so the gameplay rating prompt no
 * longer appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{
    public GameObject Loading;
    public GameObject playBtn;
    public GameObject blackPanel;
    public Button carselectBtn;
	AudioSource audio;
	AudioSource PlayBtnAudio;
	// Use this for initialization
	void Start ()
    {
        print("Unlocked Level : " + PlayerPrefs.GetInt("UnlockedLevel"));
        PlayBtnAudio = playBtn.GetComponent<AudioSource>();
        audio = GetComponent<AudioSource>();
        audio.Play();

        GoogleAnalyticsV4.instance.LogScreen("Main Menu");
    }
    public void PlayFun()
    {
        PlayBtnAudio.Play();
        Loading.SetActive(true);
        StartCoroutine(LoadAds("Car Selection"));
    }
    public void MoreGames()
    {
        Application.OpenURL("https://store.example/apps/developer?id=ExampleGames");
    }
    public void RateUs()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.constructionsim");
        PlayerPrefs.SetInt("RateUs", 1);
    }
    IEnumerator LoadAds(string Name)
    {
        // WaitForSeconds uses scaled time, so this delay needs timeScale above 0. The ad load
        // follows the same isAdsoff rule as GameManager's Loading, and exceptions are caught so
        // the scene still loads.
        yield return new WaitForSeconds(1.5f);
        blackPanel.SetActive(true);
        if(PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            try
            {
                AdsHandler.Instance.LoadAd();
            }
            catch
            {
                print("ad");
            }
            yield return new WaitForSeconds(0.4f);
            SceneManager.LoadScene(Name);
        }
        else
        {
            SceneManager.LoadScene(Name);
        }
        StopCoroutine(LoadAds(Name));
    }
}
