/*
 * Spawns small stones where each Pather-tagged collider enters the trigger, hides that collider
 * and counts it; on levels 7 and 11, the 80th one completes the level.
 */
using UnityEngine;

public class RollerConditioner : MonoBehaviour
{
    int PatherCount;
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Pather")
        {
            Instantiate(GameManager.Instance.SmallStones, col.transform.position, col.transform.rotation);
            col.gameObject.SetActive(false);
            PatherCount++;
            if(PlayerPrefs.GetInt("CurentLevel")==7||PlayerPrefs.GetInt("CurentLevel")==11)
            {
               
                // The equality check fires completion once, since later hits push the count past
                // 80.
                if (PatherCount == 80)
                {
                    GameManager.Instance.LevelCompletefunction();
                }

            }
        }
    }
}
