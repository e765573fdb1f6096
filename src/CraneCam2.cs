/*
 * Shows the current level's fifth child (index 4) while a Crane-tagged collider is inside this
 * trigger, and hides it again when the Crane leaves.
 */
using UnityEngine;

public class CraneCam2 : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Crane") {
			GameManager.Instance.levels.GetChild (PlayerPrefs.GetInt ("CurentLevel")).GetChild (4).gameObject.SetActive (true);
		}
	}
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag=="Crane"){
			GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild (4).gameObject.SetActive (false);
		}
	}
}
