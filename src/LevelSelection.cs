/*
 * Drives the level-select screen. Start enables the buttons for levels 0 through the saved
 * UnlockedLevel, PlayLevel saves the chosen index as CurentLevel and moves the selection marker,
 * and PlayFun loads the gameplay scene, which reads that index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public Transform levels;
    public Button playbtn;

    public GameObject Loading;
    public GameObject UnlockPanel;

    public Text mypoints;

    int unlockLevelNum;
    AudioSource audio;

    void Start()
    {
        print("unlocked Level : " + PlayerPrefs.GetInt("UnlockedLevel"));
        mypoints.text = PlayerPrefs.GetInt("Points").ToString();
        audio = GetComponent<AudioSource>();
        audio.Play();
        // The loop is inclusive: with UnlockedLevel 2, buttons 0, 1 and 2 become usable. The key
        // defaults to 0, so a fresh install gets only the first button.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            levels.GetChild(0).GetChild(i).GetComponent<Button>().interactable = true;
        }

        GoogleAnalyticsV4.instance.LogScreen("Level Selection");
    }

    public void PlayLevel(int lvl)
    {
        PlayerPrefs.SetInt("CurentLevel", lvl);
        playbtn.interactable = true;
        for (int i = 0; i < levels.GetChild(0).childCount; i++)
        {
            // Each button's first child is its selection marker. All markers are hidden here, then
            // the chosen one is shown.
            levels.GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
        }

        levels.GetChild(0).GetChild(lvl).GetChild(0).gameObject.SetActive(true);

    }
    public void PlayFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Game Play");
    }
    public void BackFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Car Selection");
    }
    public void UnlockLevelOpen()
    {
        UnlockPanel.SetActive(true);
    }
    public void UnlockYes()
    {
        UnityAdsHelper.ShowAd("rewardedVideo");
        // Raises the highest playable index by one, up to the last level, and re-enables the buttons
        // up to it.
        if (PlayerPrefs.GetInt("UnlockedLevel") < 14)
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
        {
            levels.GetChild(0).GetChild(i).GetComponent<Button>().interactable = true;
        }
        UnlockPanel.SetActive(false);
    }
    public void UnlockNO()
    {
        UnlockPanel.SetActive(false);
    }

}
