/*
 * Starts async loading of scene VehicleControl.lvl + 2, so level 1 opens scene 3.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour 
{
	private IEnumerator Start() 
	{
		AsyncOperation aSync = Application.LoadLevelAsync(VehicleControl.lvl + 2);
		yield return aSync;
	}
}
