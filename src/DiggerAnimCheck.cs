/*
 * Plays a digger loading sequence. The first Truck to enter stops this object's root body and
 * starts the digger animation. A timed coroutine then shows mud on that truck and completes the
 * level.
 */
using UnityEngine;
using System.Collections;

public class DiggerAnimCheck : MonoBehaviour {
	private Animator anim;
	int currentLevel;
	private Collider colInfo;
	// Use this for initialization
	void Start () {
		currentLevel = PlayerPrefs.GetInt ("CurentLevel");
		anim = GetComponent<Animator> ();
	}
	
	void OnTriggerEnter(Collider col){
		// colInfo is set once and never cleared, so only the first truck starts the sequence.
		if (col.gameObject.tag == "Truck" && colInfo == null) {
			Rigidbody rb = transform.root.gameObject.GetComponent<Rigidbody>();
			rb.velocity = Vector3.zero;
			colInfo = col;
			print (col.name);
			anim.SetBool ("IsDiggerOn", true);
			GameManager.Instance.levels.GetChild(PlayerPrefs.GetInt("CurentLevel")).GetChild (4).gameObject.SetActive (true);
			StartCoroutine (Mud ());

		}
	}
	IEnumerator Mud(){
		
		// The 2.2 s and 1.5 s waits space the mud swap and level completion after the digger
		// starts.
		yield return new WaitForSeconds (2.2f);
		transform.GetChild (0).GetChild(0).gameObject.SetActive (false);
		colInfo.gameObject.transform.FindChild ("MudAnim").gameObject.SetActive (true);
		Animator TruckAnim = colInfo.gameObject.transform.FindChild ("MudAnim").GetChild (0).GetComponent<Animator>();
		TruckAnim.SetBool ("MudAnimUp", true);
		yield return new WaitForSeconds (1.5f);
		GameManager.Instance.LevelCompletefunction ();
		StopCoroutine (Mud ());
	}
}
