using UnityEngine;

/// <summary>
/// On-screen button shown by the GUITexture on its object.
/// </summary>
public class Button : MonoBehaviour {

	// True while a touch that has not ended, or the held left mouse button, is on the GUITexture.
	public bool IsPressed (){
		foreach(Touch touch in Input.touches){
			if(touch.phase != TouchPhase.Ended && guiTexture.HitTest(touch.position)){
				return true;
			}
		}
		return Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition);
	}
}
