/*
 * Leads the player along a chain of waypoints. When this object's trigger touches an object tagged
 * "point", that point is hidden, the next entry in a per-level list on GameManager is shown, and
 * the LookAt camera target moves to it. The stored "CurentLevel" value (2, 5, 8, 10 or 13) picks
 * the list, and any other level ignores points. The count field is shared by all these branches
 * and never reset here, so it advances once per collected point.
 */
using UnityEngine;

public class FollowPoints : MonoBehaviour
{
    /// <summary>
    /// Index of the waypoint currently shown. It starts at 0 and stops at 6, so the first touch
    /// shows index 1 and each list needs at least seven entries.
    /// </summary>
    int count;
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "point")
        {
            if (PlayerPrefs.GetInt("CurentLevel")==2)
            {
                // Capped at 6. Once count reaches 6, a further point hit re-activates entry 6 and
                // switches the target again below, instead of reading past the list.
                if (count < 6)
                {
                    count++;
                }
                GameManager.Instance.L3Points[count].SetActive(true);
                LookAt.instance.target = GameManager.Instance.L3Points[count].gameObject.transform;
                // Hiding the touched point keeps it from triggering again.
                col.gameObject.SetActive(false);
                // After entry 6 is shown, the camera target moves on to child 1 of this level's
                // object under GameManager.levels, overriding the target set just above.
                if (count == 6)
                {
                    LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(1).gameObject.transform;
                }
            }else if (PlayerPrefs.GetInt("CurentLevel")==5)
            {
                if (count < 6)
                {
                    count++;
                }
                GameManager.Instance.L6Points[count].SetActive(true);
                LookAt.instance.target = GameManager.Instance.L6Points[count].gameObject.transform;
                col.gameObject.SetActive(false);
                if (count == 6)
                {
                    LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(1).gameObject.transform;

                }
            }
            else if (PlayerPrefs.GetInt("CurentLevel") == 8)
            {
                if (count < 6)
                {
                    count++;
                }
                GameManager.Instance.L9Points[count].SetActive(true);
                LookAt.instance.target = GameManager.Instance.L9Points[count].gameObject.transform;
                col.gameObject.SetActive(false);
                if (count == 6)
                {
                    LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(1).gameObject.transform;

                }
            }else if (PlayerPrefs.GetInt("CurentLevel")==10)
            {
                if (count < 6)
                {
                    count++;
                }
                GameManager.Instance.L11Points[count].SetActive(true);
                LookAt.instance.target = GameManager.Instance.L11Points[count].gameObject.transform;
                col.gameObject.SetActive(false);
                if (count == 6)
                {
                    LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(1).gameObject.transform;

                }
            }else if (PlayerPrefs.GetInt("CurentLevel")==13)
            {
                if (count < 6)
                {
                    count++;
                }
                GameManager.Instance.L14Points[count].SetActive(true);
                LookAt.instance.target = GameManager.Instance.L14Points[count].gameObject.transform;
                col.gameObject.SetActive(false);
                if (count == 6)
                {
                    LookAt.instance.target = GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild(1).gameObject.transform;

                }
            }
        }
    }

}
