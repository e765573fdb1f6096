/*
 * Runs a parking timer: while a Crane or Truck stays inside this trigger, the shared ParkImgFill
 * image fills step by step. Leaving resets and hides it, and a full bar hides this trigger,
 * completes the level and strips the vehicle's BoxCollider.
 */
using UnityEngine;
using UnityEngine.UI;

public class Conditioner : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="Crane" || col.gameObject.tag=="Truck"){
			GameManager.Instance.ParkImgFill.SetActive (true);
		}
	}
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag=="Crane" || col.gameObject.tag=="Truck"){
			// Reset before hiding so the next entry starts again from empty.
			GameManager.Instance.ParkImgFill.GetComponent<Image>().fillAmount=0f;
			GameManager.Instance.ParkImgFill.SetActive (false);
		}
	}
	void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "Crane" || col.gameObject.tag == "Truck") {
			GameManager.Instance.ParkImgFill.GetComponent<Image>().fillAmount=GameManager.Instance.ParkImgFill.GetComponent<Image>().fillAmount+0.005f;
			// Grows by 0.005 per stay call and Image caps it at 1, so this holds after about 200
			// calls.
			if (GameManager.Instance.ParkImgFill.GetComponent<Image>().fillAmount == 1f) {
				GameManager.Instance.ParkImgFill.SetActive (false);
				gameObject.SetActive (false);
				GameManager.Instance.LevelCompletefunction ();
				Destroy(col.gameObject.GetComponent<BoxCollider>());
			}
		}
	}
}
