/*
 * When a Bucket-tagged collider enters, shows its first child, hides this object's parent's second
 * child and turns the truck's Arrow on as the LookAt target.
 */
using UnityEngine;

public class ConCreteChecker : MonoBehaviour {
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Bucket") {
			col.transform.GetChild (0).gameObject.SetActive (true);
			transform.parent.GetChild (1).gameObject.SetActive (false);
			GameManager.Instance.myTruck.transform.FindChild ("Arrow").gameObject.SetActive (true);
			LookAt.instance.target=GameManager.Instance.myTruck.transform;
		}
	}
}
