/*
 * Shows the current level's fourth child (index 3) while a Crane-tagged collider is inside this
 * trigger, and hides it again when the Crane leaves.
 */
using UnityEngine;

public class CraneCam1 : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Crane") {
			GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild (3).gameObject.SetActive (true);
		}
	}
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag=="Crane"){
			GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild (3).gameObject.SetActive (false);
		}
	}
}
