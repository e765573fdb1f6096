/*
 * Turns this object toward target every frame. In Start, target is chosen from the saved
 * "CurentLevel" index, either as a child of that level under GameManager's levels or as element 0
 * of a per-level point list. L1park later swaps target through the static instance.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LookAt:MonoBehaviour
{
	/// <summary>
	/// Assigned only in Start, so it stays null until that Start has run.
	/// </summary>
	public static LookAt instance;
	int currentLevel;
	private void Start( )
	{
		instance = this;
		currentLevel = PlayerPrefs.GetInt( "CurentLevel" );
		// Levels 0, 1 and 9 use child 2 of their level object, while levels 6, 7 and 11 use child
		// 1.
		if ( currentLevel == 0 )
		{
			target = GameManager.Instance.levels.GetChild( currentLevel ).GetChild( 2 ).transform;
		}
		else if ( currentLevel == 1 )
		{
			target = GameManager.Instance.levels.GetChild( currentLevel ).GetChild( 2 ).transform;

		}
		else if ( currentLevel == 2 )
		{
			target = GameManager.Instance.L3Points[0].gameObject.transform;
		}
		else if ( currentLevel == 3 )
		{
			target = GameManager.Instance.L4CleanPoint[0].gameObject.transform;
		}
		else if ( currentLevel == 4 )
		{
			target = GameManager.Instance.L5CleanPoint[0].gameObject.transform;
		}
		else if ( currentLevel == 6 )
		{
			target = GameManager.Instance.levels.GetChild( currentLevel ).GetChild( 1 ).transform;
		}
		else if ( currentLevel == 7 )
		{
			target = GameManager.Instance.levels.GetChild( currentLevel ).GetChild( 1 ).transform;
		}
		else if ( currentLevel == 8 )
		{
			target = GameManager.Instance.L9Points[0].gameObject.transform;
		}
		else if ( currentLevel == 9 )
		{
			target = GameManager.Instance.levels.GetChild( currentLevel ).GetChild( 2 ).transform;
		}
		else if ( currentLevel == 10 )
		{
			target = GameManager.Instance.L11Points[0].gameObject.transform;
		}
		else if ( currentLevel == 11 )
		{
			target = GameManager.Instance.levels.GetChild( currentLevel ).GetChild( 1 ).transform;
		}
		else if ( currentLevel == 12 )
		{
			target = GameManager.Instance.L13CleanPoint[0].gameObject.transform;
		}
		else if ( currentLevel == 13 )
		{
			target = GameManager.Instance.L14Points[0].gameObject.transform;
		}
		else if ( currentLevel == 14 )
		{
			target = GameManager.Instance.L15CleanPoint[0].gameObject.transform;
		}

	}
	public Transform target;

	private void Update()
	{
		// Runs every frame, so the object keeps following a target that moves or is reassigned.
		transform.LookAt(target);
	}
}
