/*
 * When an object tagged "Crane" enters this trigger, the crane is swapped for "dummyCrain", the
 * root vehicle is given driving control and camera focus, and 1.5 seconds later the LookAt arrow
 * is aimed at the current level's second child.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using HighlightingSystem;


public class L1park : MonoBehaviour
{
	private Rigidbody rb;
	
	private void OnTriggerEnter( Collider col )
	{
		if ( col.gameObject.tag == "Crane" )
		{
			col.gameObject.SetActive( false );
			transform.root.FindChild( "dummyCrain" ).gameObject.SetActive( true );
			transform.root.FindChild( "Cube" ).gameObject.SetActive( false );
			transform.GetChild( 0 ).gameObject.SetActive( false );
			transform.GetChild( 1 ).gameObject.SetActive( false );
			transform.root.GetComponent<RCC_CarControllerV3>().canControl = true;
			transform.root.GetComponent<RCC_CarControllerV3>().enabled = true;
			GameManager.Instance.Camera.GetComponent<RCC_Camera>().playerCar = transform.root.gameObject.transform;
			transform.root.FindChild( "Arrow" ).gameObject.SetActive( true );
			// Invoke finds ArrowTarget by its name string, so renaming that method breaks this
			// delayed call without a compile error.
			Invoke( "ArrowTarget",1.5f );
		}
	}


	void ArrowTarget()
	{
		LookAt.instance.target = GameManager.Instance.levels.GetChild( PlayerPrefs.GetInt( "CurentLevel" ) ).GetChild( 1 ).transform;
	}
}
