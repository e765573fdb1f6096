/*
 * Drives a carry-and-deliver task for stored levels 6 and 9. Objects tagged "Cement" that enter
 * this trigger are parented to this object, and an object tagged "End" takes the most recently
 * picked one. Each pickup and each drop activates the next marker and points the LookAt camera at
 * it. Two drops complete the level through GameManager.LevelCompletefunction, and both counters
 * live on this instance without being reset here.
 */
using UnityEngine;

public class ForkConditioner : MonoBehaviour
{
    /// <summary>
    /// count tallies Cement pickups and EndCount tallies drops, and both only grow.
    /// </summary>
    int count,EndCount;
    Animator anim;
    /// <summary>
    /// The most recent Cement collider, which the End branch uses to know what to drop.
    /// </summary>
    Collider colinfo;
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Cement")
        {
			colinfo = col;
           count++;
            anim = GetComponent<Animator>();
            // Parenting makes the cement move with this object until an End trigger moves it off.
            col.transform.SetParent(gameObject.transform);
            
            if(PlayerPrefs.GetInt("CurentLevel") == 6)
            {
                // The first pickup (count 1) shows level child 3 and the second (count 2) shows
                // child 4, while any later pickup is only parented.
                if(count<2)
                {

                    GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(3).gameObject.SetActive(true);
                    LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(3).gameObject.transform;
                }
                else if(count ==2)
                {
                    GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(4).gameObject.SetActive(true);
                    LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(4).gameObject.transform;
                }
            }else if(PlayerPrefs.GetInt("CurentLevel")==9)
            {
                // On level 9 the markers are found by name under the loader truck, not under the
                // level object.
                if(count<2)
                {
                    GameManager.Instance.myLoaderTruck.transform.FindChild("ParkPoint1").gameObject.SetActive(true);
                    LookAt.instance.target = GameManager.Instance.myLoaderTruck.transform.FindChild("ParkPoint1").transform;
                }else if(count==2)
                {
                    GameManager.Instance.myLoaderTruck.transform.FindChild("ParkPoint2").gameObject.SetActive(true);
                    LookAt.instance.target = GameManager.Instance.myLoaderTruck.transform.FindChild("ParkPoint2").transform;
                }
            }
        }
        else if(col.gameObject.tag == "End")
        {

            if(PlayerPrefs.GetInt("CurentLevel") == 6)
            {
                // The carried cement is handed to the End object and loses its BoxCollider, so it
                // stops firing triggers.
                colinfo.gameObject.transform.SetParent(col.transform);
				Destroy(colinfo.gameObject.GetComponent<BoxCollider>());
				GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(2).gameObject.SetActive(true);
             
                LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(2).gameObject.transform;
               // Removing the End object's BoxCollider lets each End accept only one drop.
               Destroy( col.gameObject.GetComponent<BoxCollider>());
                EndCount+=1;
                // The second accepted drop completes the level, and later drops push EndCount past
                // 2 without calling it again.
                if (EndCount == 2)
                {
                    GameManager.Instance.LevelCompletefunction();
                }
                
            }else if(PlayerPrefs.GetInt("CurentLevel") == 9)
            {
				colinfo.gameObject.transform.SetParent(col.transform);
				Destroy(colinfo.gameObject.GetComponent<BoxCollider>());
				GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(3).gameObject.SetActive(true);
				LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(3).gameObject.transform;
				Destroy(col.gameObject.GetComponent<BoxCollider>());
				EndCount+=1;
                if (EndCount == 2)
                {
                    GameManager.Instance.LevelCompletefunction();
                }
            }
           
        }
    }
}
