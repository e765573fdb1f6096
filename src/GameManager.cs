/*
 * Runs one play session of the level picked by the saved CurentLevel index. Awake reads the index,
 * Start turns on that child of levels, spawns that level's machines and props at its child
 * transforms and points the camera at the player's machine, and Update counts the level time down.
 * When time runs out, the player is offered extra time once and then the game-over panel.
 * Finishing a level adds points, may unlock the next level, passes through an optional rating
 * dialog chain, then shows the level-up panel and moves on by itself. Pauses and dialogs work
 * through Time.timeScale and AudioListener.volume, which later steps set back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class GameManager : MonoBehaviour
{
    public Transform levels;
    public Transform tutorials;
    public GameObject GoBtn;
    public GameObject nextbtn;
    public GameObject skipbtn;
    
    public GameObject ParkImgFill;

    public GameObject parkingSpot;
    public GameObject ConCrete;
    public GameObject L1Truck;
    public GameObject ForkLift;
    public GameObject SmallStones;
    public GameObject Roller;
    public GameObject TruckStones;
    public GameObject L10Truck;
    public GameObject L11Truck;
    
    public GameObject blackPanel;
    
    
    public Text LivesText;
    public GameObject Camera;
    public GameObject gameoverpanel;
    public GameObject levelUpPanel;
    public GameObject PausePanel;
    public GameObject loading;
    public GameObject skipPanel;
    public GameObject RateUs1;
    public GameObject RateUs2;
    public GameObject RateUs3;
    
    public GameObject controlsPanel;
    public GameObject ExtraTimePanel;
    public GameObject TaskPanel;
    int Player;
    /// <summary>
    /// Set once the extra-time offer has been shown. It starts false on every scene load, so each
    /// attempt at a level gets one offer.
    /// </summary>
    bool extralivecheck = false;


    public GameObject[] cranes;
    public GameObject[] trucks;
    public GameObject[] diggers;
    public GameObject[] L3Points;
    public GameObject[] L4CleanPoint;
    public GameObject[] L5CleanPoint;
    public GameObject[] L6Points;
    public GameObject[] L9Points;
    public GameObject[] L11Points;
    public GameObject[] L13CleanPoint;
    public GameObject[] L14Points;
    public GameObject[] L15CleanPoint;
    public GameObject[] CraneControls;
    /// <summary>
    /// Read once in Awake. Its value selects both the child of levels to enable and the setup
    /// branch in Start, and it is expected to lie in 0 to 14.
    /// </summary>
    int currentLevel;

    /// <summary>
    /// Each GameManager's Awake overwrites this, so it refers to the one in the most recently
    /// loaded scene.
    /// </summary>
    public static GameManager Instance = null;

    public GameObject myCrane;
    public GameObject myTruck;
    public GameObject myDigger;
    public GameObject myForkLift;
    public GameObject myRoller;
    public GameObject myLoaderTruck;
    GameObject target;
    
    public float Timer;
    public Text timertxt;
    public Text Earnings;
    AudioSource audio;
    Animator MudAnim;
    Transform lastpoint;

    /// <summary>
    /// True while the countdown can still expire. It is set false when time expires, when the level
    /// is complete or when a reload starts, and only ExtraTimeYes sets it back to true.
    /// </summary>
    public bool Gameover = true;
    public string[] TasksTexts;
    /// <summary>
    /// Seconds allowed per level, indexed by currentLevel, so it needs an entry for every level
    /// index that can be played.
    /// </summary>
    public float[] LevelTimes;
    public void Awake()
    {
        // Time.timeScale carries over between scene loads, so this clears any value left by a
        // pause or dialog in the previous scene.
        Time.timeScale = 1;
        

        // Singleton pattern
        Instance = this;
        currentLevel = PlayerPrefs.GetInt("CurentLevel");
    }

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // The AudioSource must be on the same object, or the Play call below fails.
        audio = GetComponent<AudioSource>();
        audio.Play();

        //enable choosed level
        levels.GetChild(currentLevel).gameObject.SetActive(true);

        // SkipYes only advances below index 14, so skipping from the last level would not move on,
        // and the button is hidden there.
        if(currentLevel==14)
        {
            skipbtn.SetActive(false);
        }
        // For example, if LevelTimes[3] were 120, Update would first show 2:0 on that level.
        Timer = LevelTimes[currentLevel];

        // Each branch uses the level's child transforms as spawn points, and their meaning differs
        // per level. Here child 0 places the crane, child 1 the parking spot and child 2 the
        // truck. Crane, truck and digger prefabs are chosen by the saved index under Cranes,
        // Trucks or Diggers.
        if (currentLevel == 0)
        {

            Instantiate(parkingSpot, levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            Instantiate(L1Truck, levels.GetChild(currentLevel).GetChild(2).transform.position, levels.GetChild(currentLevel).GetChild(2).transform.rotation);

            myCrane = Instantiate(cranes[PlayerPrefs.GetInt("Cranes")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);


            Camera.GetComponent<RCC_Camera>().playerCar = myCrane.transform;

            // Removes the box collider from a deep child of the crane and makes its body
            // kinematic, so physics no longer moves the crane on this level.
            Destroy(myCrane.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetComponent<BoxCollider>());
            myCrane.GetComponent<Rigidbody>().isKinematic = true;
        }
        if (currentLevel == 1)
        {

            // Shows the first four crane control images, so CraneControls needs at least four
            // entries.
            for(int i =0;i<4;i++)
            {
                CraneControls[i].GetComponent<Image>().enabled = true;
            }
            myCrane = Instantiate(cranes[PlayerPrefs.GetInt("Cranes")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);

            myTruck = Instantiate(trucks[PlayerPrefs.GetInt("Trucks")], levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            // The truck here is a parked target: its input is off and its body is kinematic, so it
            // stays where it was spawned.
            myTruck.GetComponent<RCC_CarControllerV3>().canControl = false;
            myTruck.GetComponent<Rigidbody>().isKinematic = true;
            Instantiate(ConCrete, levels.GetChild(currentLevel).GetChild(2).transform.position, levels.GetChild(currentLevel).GetChild(2).transform.rotation);
            
            Camera.GetComponent<RCC_Camera>().playerCar = myCrane.transform;
            
        }

        if(currentLevel==2)
        {
            L3Points[0].SetActive(true);
            myTruck = Instantiate(trucks[PlayerPrefs.GetInt("Trucks")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myTruck.transform;
            Instantiate(parkingSpot, levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            // The truck prefab must have children named MudAnim and FollowArrow. The animator's
            // MudAnimUp bool starts the load animation, and the Animator is kept in MudAnim.
            myTruck.transform.FindChild("MudAnim").gameObject.SetActive(true);
            MudAnim = myTruck.transform.FindChild("MudAnim").GetChild(0).GetComponent<Animator>();
            MudAnim.SetBool("MudAnimUp", true);
            myTruck.transform.FindChild("FollowArrow").gameObject.SetActive(true);
        }

        if(currentLevel==3)

        {
            myDigger = Instantiate(diggers[PlayerPrefs.GetInt("Diggers")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myDigger.transform;
            myDigger.transform.FindChild("FollowArrow").gameObject.SetActive(true);
        }

        if(currentLevel==4)
        {
            myDigger = Instantiate(diggers[PlayerPrefs.GetInt("Diggers")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myDigger.transform;
			myDigger.transform.FindChild("FollowArrow").gameObject.SetActive(true);


            // As on level 1, the truck is spawned without input and kinematic, while the camera
            // follows the digger.
            myTruck = Instantiate(trucks[PlayerPrefs.GetInt("Trucks")], levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation );
            myTruck.GetComponent<RCC_CarControllerV3>().canControl = false;
            myTruck.GetComponent<Rigidbody>().isKinematic = true;
        }

        if(currentLevel==5)
        {
            L6Points[0].SetActive(true);
            myTruck = Instantiate(trucks[PlayerPrefs.GetInt("Trucks")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myTruck.transform;
            Instantiate(parkingSpot, levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            myTruck.transform.FindChild("MudAnim").gameObject.SetActive(true);
            MudAnim = myTruck.transform.FindChild("MudAnim").GetChild(0).GetComponent<Animator>();
            MudAnim.SetBool("MudAnimUp", true);
            myTruck.transform.FindChild("FollowArrow").gameObject.SetActive(true);
        }
        if(currentLevel==6)
        {
            // The forklift and roller come from single prefabs, not from a saved selection index.
            myForkLift = Instantiate(ForkLift, levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myForkLift.transform;
            myForkLift.transform.FindChild("Arrow").gameObject.SetActive(true);
        }
        if(currentLevel==7)
        {
            myRoller = Instantiate(Roller, levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myRoller.transform;
            myRoller.transform.FindChild("Arrow").gameObject.SetActive(true);
        }
        if (currentLevel == 8)
        {
            L9Points[0].SetActive(true);
            myTruck = Instantiate(trucks[PlayerPrefs.GetInt("Trucks")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myTruck.transform;
            Instantiate(parkingSpot, levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            myTruck.transform.FindChild("FollowArrow").gameObject.SetActive(true);
            myTruck.transform.FindChild("polySurface1").transform.GetChild(0).gameObject.SetActive(true);
            

        }
        if (currentLevel == 9)
        {
            myForkLift = Instantiate(ForkLift, levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            // The L10Truck is placed in the scene but the camera follows the forklift, so the
            // player drives the forklift.
            myLoaderTruck = Instantiate(L10Truck, levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myForkLift.transform;
            myForkLift.transform.FindChild("Arrow").gameObject.SetActive(true);
        }
        if (currentLevel == 10)
        {
            L11Points[0].SetActive(true);
            // On this level the player drives the L11Truck, kept in myLoaderTruck.
            myLoaderTruck = Instantiate(L11Truck, levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Instantiate(parkingSpot, levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myLoaderTruck.transform;
            myLoaderTruck.transform.FindChild("Arrow").gameObject.SetActive(true);
        }
        if (currentLevel == 11)
        {
            myRoller = Instantiate(Roller, levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            
            Camera.GetComponent<RCC_Camera>().playerCar = myRoller.transform;
            myRoller.transform.FindChild("Arrow").gameObject.SetActive(true);
        }

        if(currentLevel==12)
        {
            myDigger = Instantiate(diggers[PlayerPrefs.GetInt("Diggers")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myDigger.transform;
            myDigger.transform.FindChild("FollowArrow").gameObject.SetActive(true);
        }

        if(currentLevel==13)
        {
            L14Points[0].SetActive(true);
            myTruck = Instantiate(trucks[PlayerPrefs.GetInt("Trucks")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myTruck.transform;
            Instantiate(parkingSpot, levels.GetChild(currentLevel).GetChild(1).transform.position, levels.GetChild(currentLevel).GetChild(1).transform.rotation);
            
            myTruck.transform.FindChild("Cement").gameObject.SetActive(true);
            myTruck.transform.FindChild("FollowArrow").gameObject.SetActive(true);
        }

        if(currentLevel==14)
        {
            myDigger = Instantiate(diggers[PlayerPrefs.GetInt("Diggers")], levels.GetChild(currentLevel).GetChild(0).transform.position, levels.GetChild(currentLevel).GetChild(0).transform.rotation);
            Camera.GetComponent<RCC_Camera>().playerCar = myDigger.transform;
            myDigger.transform.FindChild("FollowArrow").gameObject.SetActive(true);
        }
        // The task panel opens after setup on every level. TutorialsOff closes it and sets
        // timeScale back to 1.
        TaskPanel.SetActive(true);
        GoogleAnalyticsV4.instance.LogScreen("Level :" + PlayerPrefs.GetInt("CurentLevel"));
    }
    
    void Update()
    {
        // Time.deltaTime is scaled, so the countdown stops while timeScale is 0 and nearly stops
        // at 0.001.
        Timer -= Time.deltaTime;
        // Both parts come from the timer rounded to whole seconds. For example, Timer 75.6 gives
        // 76, showing "1:16", and 119.6 gives 120, showing "2:0". Seconds are not zero-padded, so
        // 65 shows "1:5".
        int minutes = (int)(Timer + 0.5f) / 60;
        string Min = minutes.ToString();
        int seconds = (int)(Timer + 0.5f) % 60;
        string Sec = seconds.ToString();
        // Runs once per expiry, because setting Gameover false blocks re-entry until ExtraTimeYes
        // arms it again. ExtraTimeFunction shows the extra-time panel or the game-over panel, and
        // the game is frozen and muted in either case.
        if (Timer <= 0 && Gameover)
        {
            timertxt.text = "0:0";
            Timer = 0;
            ExtraTimeFunction();
            Time.timeScale = 0f;
            AudioListener.volume = 0f;
            Gameover = false;
        }
        else
        {
            if(Timer<10)
            {

                timertxt.color = Color.red;
            }
            timertxt.text = Min + ":" + Sec;
        }
    }
    public void Pause()
    {
        // Resume and UseControlType undo the mute, freeze and panel set here.
        AudioListener.volume = 0;
        Time.timeScale = 0f;
        PausePanel.SetActive(true);   
    }
    public void Resume()
    {
        AudioListener.volume = 1;
        Time.timeScale = 1f;
        PausePanel.SetActive(false);
    }
    public void Restart()
    {
        // Gameover false keeps the timer from expiring during the load. timeScale must be 1
        // because Loading waits with WaitForSeconds, which uses scaled time and would never finish
        // at 0. Cancelling Next stops a pending auto-advance from reloading a second time.
        Gameover = false;
        Time.timeScale = 1;
        CancelInvoke("Next");
        StartCoroutine(Loading("Game Play"));
    }
    public void Menu()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // Same reasons as in Restart: the coroutine needs unfrozen time, and a pending Next must
        // not load gameplay after leaving for the menu.
        CancelInvoke("Next");
        StartCoroutine(Loading("Main Menu"));
    }

    

    /// <summary>
    /// Advances the current level by one, except on level 14, and unlocks it if it was locked. It
    /// then reloads synchronously, without the Loading coroutine.
    /// </summary>
    public void SkipYes()
    {
        UnityAdsHelper.ShowAd("rewardedVideo");
        if (PlayerPrefs.GetInt("CurentLevel") <14 )
        {
            PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
            if (PlayerPrefs.GetInt("CurentLevel") > PlayerPrefs.GetInt("UnlockedLevel"))
                PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        }

        Time.timeScale = 1;
        loading.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
    public void SkipOpen()
    {
        skipPanel.SetActive(true);
        // A near-zero scale almost freezes gameplay while the skip panel is open. SkipClose
        // restores 1.
        Time.timeScale = 0.001f;
        AudioListener.volume = 0;
    }
    public void SkipClose()
    {
        skipPanel.SetActive(false);
        Time.timeScale = 1f;
        AudioListener.volume = 1;

    }
    /// <summary>
    /// Shows the loading panel, waits 1.5 scaled seconds, then covers the screen. When ads are on
    /// (isAdsoff is 0) and the target is not the main menu, it asks AdsHandler to load an ad,
    /// catching any exception so the load still happens, and waits 0.4 seconds more. Otherwise it
    /// loads at once.
    /// </summary>
    IEnumerator Loading(string levelName)
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        blackPanel.SetActive(true);
        AudioListener.volume = 1;
        if(PlayerPrefs.GetInt("isAdsoff") == 0 && levelName != "Main Menu")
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
            SceneManager.LoadScene(levelName);
        }
        else
        {
            SceneManager.LoadScene(levelName);
        }
    }
    public void GameOver()
    {
        // Skipped while the level-up panel is showing, so a finished level's result is never
        // replaced by game over.
        if(!levelUpPanel.activeInHierarchy)
        {
            gameoverpanel.SetActive(true);
            AudioListener.volume = 0;
            Time.timeScale = 0f;
            GoogleAnalyticsV4.instance.LogScreen("Game Over" + PlayerPrefs.GetInt("CurentLevel"));
        }
        
    }
    /// <summary>
    /// Adds 200 points, the same amount a completion adds, and refreshes the earnings text on the
    /// level-up panel.
    /// </summary>
    public void TwoXEarning()
    {
        UnityAdsHelper.ShowAd("rewardedVideo");

        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 200);
        Earnings.text = "Your Earnings: " + PlayerPrefs.GetInt("Points").ToString();
    }
    public void UseControls()
    {
        Time.timeScale = 0;
        controlsPanel.SetActive(true);
    }
    /// <summary>
    /// A value of 1 turns off both accelerometer and steering-wheel steering, and 2 turns on
    /// steering-wheel steering only. Both also close the pause panel and unfreeze the game. Any
    /// other value does nothing.
    /// </summary>
    public void UseControlType(int a)
    {
        if(a==1)
        {
            Time.timeScale = 1;
            PausePanel.SetActive(false);
            AudioListener.volume = 1;
            RCC_Settings.instance.useAccelerometerForSteering = false;
            RCC_Settings.instance.useSteeringWheelForSteering = false;

        }
        if(a==2)
        {
            Time.timeScale = 1;
            PausePanel.SetActive(false);
            AudioListener.volume = 1;
            RCC_Settings.instance.useAccelerometerForSteering = false;
            RCC_Settings.instance.useSteeringWheelForSteering = true;

        }
    }

    public void LevelCompletefunction()
    {
        // On the very first completion the key is seeded with 200 and then 200 more is added, so
        // it reads 400. Later completions add 200 each.
        if (!PlayerPrefs.HasKey("Points"))
        {
            PlayerPrefs.SetInt("Points", 200);
            
            
        }
        PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 200);
        // A level is unlocked only when the highest unlocked level is finished. Replaying an
        // earlier level, or finishing the last, unlocks nothing.
        if (PlayerPrefs.GetInt("CurentLevel") == PlayerPrefs.GetInt("UnlockedLevel") && PlayerPrefs.GetInt("CurentLevel") < 14)
        {
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
        }
        print("Unlocked Level : " + PlayerPrefs.GetInt("UnlockedLevel"));
        // Stops the countdown from expiring while the completion dialogs are open.
        Gameover = false;
        RateusStuff();
    }

    public void RateusStuff()
    {
        // The rating prompt appears only after level indices 0, 3, 6 and 9, and only while the
        // RateUs key is absent. Every path through the three dialogs ends in one
        // LevelCompleteStuff call.
        if ((PlayerPrefs.GetInt("CurentLevel") == 0 || PlayerPrefs.GetInt("CurentLevel") == 3 ||
            PlayerPrefs.GetInt("CurentLevel") == 6 || PlayerPrefs.GetInt("CurentLevel") == 9) &&
             !PlayerPrefs.HasKey("RateUs"))
        {
            // Near-zero scale almost freezes play behind the rating dialog. LevelCompleteStuff
            // sets it back to 1.
            Time.timeScale = 0.001f;
            RateUs1.SetActive(true);
        }
        else
        {
            LevelCompleteStuff();
        }
    }
    /// <summary>
    /// Accepting the first prompt leads to the second. Declining the first or the second leads to
    /// the third.
    /// </summary>
    public void RateUS1OK()
    {
        RateUs1.SetActive(false);
        RateUs2.SetActive(true);

    }
    public void RateUS1NO()
    {
        RateUs1.SetActive(false);
        RateUs3.SetActive(true);
    }
    /// <summary>
    /// Accepting the second or third dialog sets the RateUs key, which stops the prompt from
    /// appearing again.
    /// </summary>
    public void RateUS2OK()
    {
        RateUs2.SetActive(false);
        PlayerPrefs.SetInt("RateUs", 1);
        LevelCompleteStuff();
    }
    public void RateUS2NO()
    {
        RateUs2.SetActive(false);
        RateUs3.SetActive(true);
    }
    public void RateUS3OK()
    {
        RateUs3.SetActive(false);
        PlayerPrefs.SetInt("RateUs", 1);
        LevelCompleteStuff();
    }
    /// <summary>
    /// Declining the third dialog continues without setting the key, so the prompt can return after
    /// a later qualifying level.
    /// </summary>
    public void RateUS3NO()
    {
        RateUs3.SetActive(false);
        LevelCompleteStuff();
    }
    void LevelCompleteStuff()
    {
        //lvl 15 ....
        if (PlayerPrefs.GetInt("CurentLevel")==14)
        {
            nextbtn.SetActive(false);
        }
        levelUpPanel.SetActive(true);
        Earnings.text = "Your Earnings: "+PlayerPrefs.GetInt("Points").ToString();
        // Restores normal speed after a rating dialog's 0.001 scale. This also makes the Invoke
        // delay below take 5 real seconds.
        Time.timeScale = 1;
        // Auto-advance is scheduled for every level but the last. On index 14 there is no next
        // level, which matches the hidden Next button.
        if (currentLevel < 14)
        {
        Invoke("Next", 5f);
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Logs the level number counted from 1: index 4, for example, logs "Level : 5
            // Completed". This runs only on iPhone.
            GoogleAnalyticsV4.instance.LogScreen("Level : " + (PlayerPrefs.GetInt("CurentLevel")+1) + " Completed");
        }
    }

    public void Next()
    {
        // Reached from the Next button or from the 5-second Invoke. Cancelling first keeps the
        // other from advancing a second time. From index 4, for example, CurentLevel becomes 5 and
        // the reload's Awake sets up level 5.
        CancelInvoke("Next");
        if (PlayerPrefs.GetInt("CurentLevel") < 14)
        {
            
            PlayerPrefs.SetInt("CurentLevel", PlayerPrefs.GetInt("CurentLevel") + 1);
        }
        Restart();
    }
    public void ExtraTimeFunction()
    {
        // The first expiry in a scene offers extra time. Any later expiry goes straight to game
        // over.
        if(!extralivecheck)
        {
        ExtraTimePanel.SetActive(true);
        extralivecheck = true;
        }
        else
        {
            GameOver();
            Gameover = false;
        }
    }

    public void ExtraTimeYes()
    {
        UnityAdsHelper.ShowAd("rewardedVideo");
        ExtraTimePanel.SetActive(false);
        // The timer was set to 0 at expiry, so it restarts from 0:30. Setting Gameover back to
        // true lets a second expiry be caught.
        Timer += 30;
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Gameover = true;
    }
    public void ExtraTimeNo()
    {
        // Restores timeScale before GameOver, which freezes it again unless the level-up panel is
        // showing.
        Time.timeScale = 1f;
        ExtraTimePanel.SetActive(false);
        GameOver();
    }

    public void TutorialsOff()
    {
        TaskPanel.SetActive(false);
        Time.timeScale = 1f;
    }
    public void RateUsBtnFun()
    {
        // Unlike MainMenu.RateUs, this does not set the RateUs key, so the rating prompt can still
        // reappear.
        Application.OpenURL("https://store.example/apps/details?id=com.example.constructionsim");
    }

}
