/*
 * Counts point-tagged triggers the digger collects and acts by level: levels 3, 12 and 14 complete
 * at 14, 28 and 56 points. Level 4 instead turns the arrow back on and retargets it to the truck
 * at 14.
 */
using UnityEngine;

public class DiggerChecker : MonoBehaviour {
	/// <summary>
	/// Never reset, so it counts every point this component has met since creation; levels other
	/// than 3, 4, 12 and 14 leave it unchanged.
	/// </summary>
	int count = 0;
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "point") {
			if (PlayerPrefs.GetInt ("CurentLevel") == 3) {
				GameManager.Instance.myDigger.transform.FindChild ("FollowArrow").gameObject.SetActive (false);
				count++;
				// Deactivating the point keeps the same object from being counted again.
				col.gameObject.SetActive (false);
				if (count == 14) {
					GameManager.Instance.LevelCompletefunction ();
				}
			} else if (PlayerPrefs.GetInt ("CurentLevel") == 4) {
				GameManager.Instance.myDigger.transform.FindChild ("FollowArrow").gameObject.SetActive (false);
				count++;
				GameManager.Instance.levels.GetChild (PlayerPrefs.GetInt ("CurentLevel")).GetChild (2).transform.gameObject.SetActive (false);
				col.gameObject.SetActive (false);
				if (count == 14) {
					GameManager.Instance.myDigger.transform.FindChild ("FollowArrow").gameObject.SetActive (true);
					LookAt.instance.target = GameManager.Instance.myTruck.transform;
				}
			} else if (PlayerPrefs.GetInt ("CurentLevel") == 12) {
				GameManager.Instance.myDigger.transform.FindChild ("FollowArrow").gameObject.SetActive (false);
				count++;
				col.gameObject.SetActive (false);
				if (count == 28) {
					GameManager.Instance.LevelCompletefunction ();
				}
			} else if (PlayerPrefs.GetInt ("CurentLevel") == 14) {
				GameManager.Instance.myDigger.transform.FindChild ("FollowArrow").gameObject.SetActive (false);
				count++;
				col.gameObject.SetActive (false);
				if (count == 56) {
					GameManager.Instance.LevelCompletefunction ();
				}
			}

		}
	}
}
