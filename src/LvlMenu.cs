/*
 * Shows the level-select screen with immediate-mode GUI: ten level buttons on a four-column grid,
 * a back button, a number image at each button, three stars per level and a lock over each
 * unreached level. Which levels open is read from VehicleControl.access, and star counts from the
 * per-level fields in Win. Choosing an open level stores its number in VehicleControl.lvl and
 * loads the scene at index loading, while back loads scene 0. Start must run before the first
 * OnGUI so the button styles have their textures; all layout sizes are fixed fractions of the
 * screen.
 */
using UnityEngine;

public class LvlMenu : MonoBehaviour 
{
	/// <summary>
	/// Button art per level, the back button's normal and pressed images, and the padlock drawn
	/// over locked levels.
	/// </summary>
	public Texture2D lvl1, lvl2, lvl3, lvl4, lvl5, lvl6, lvl7, lvl8, lvl9, lvl10, back, backPressed, lockTex;
	public Texture2D starLight, starDark;
	/// <summary>
	/// Number images drawn on each level button; n10 gets a wider rectangle than the others.
	/// </summary>
	public Texture2D n1, n2, n3, n4, n5, n6, n7, n8, n9, n10;
	/// <summary>
	/// Styles built empty and given only a background image, so buttons draw just that texture with
	/// no default skin frame or label; Start fills them in.
	/// </summary>
	private GUIStyle stBack = new GUIStyle();
	private GUIStyle stLvl1 = new GUIStyle();
	private GUIStyle stLvl2 = new GUIStyle();
	private GUIStyle stLvl3 = new GUIStyle();
	private GUIStyle stLvl4 = new GUIStyle();
	private GUIStyle stLvl5 = new GUIStyle();
	private GUIStyle stLvl6 = new GUIStyle();
	private GUIStyle stLvl7 = new GUIStyle();
	private GUIStyle stLvl8 = new GUIStyle();
	private GUIStyle stLvl9 = new GUIStyle();
	private GUIStyle stLvl10 = new GUIStyle();
	private GUIStyle stLock = new GUIStyle();
	/// <summary>
	/// Layout in pixels as fractions of the screen, read once when the component is created:
	/// columns at 14, 38, 62 and 86 percent of the width, rows at 17, 50 and 83 percent of the
	/// height. Every button, star and lock is centred on a column/row point by subtracting half its
	/// size. On a 1280 by 720 screen, x1 is 179.2 and wButton 256, so level 1's left edge is 51.2.
	/// </summary>
	private float wButton = Screen.width * 0.2f, hButton = Screen.height * 0.28f, yTop = Screen.height * 0.17f, yMiddle = Screen.height * 0.5f,
	yBottom = Screen.height * 0.83f, x1 = Screen.width * 0.14f, x2 = Screen.width * 0.38f, x3 = Screen.width * 0.62f, x4 = Screen.width * 0.86f,
	wLock = Screen.width * 0.08f, hLock = Screen.width * 0.09f, wStar = Screen.width * 0.04f, starsDistance = Screen.width * 0.057f,
	numDistanceX = Screen.width * 0.08f, numDistanceY = Screen.height * 0.09f, wNum = Screen.width * 0.03f, hNum = Screen.height * 0.08f;
	/// <summary>
	/// Scene index opened for every level choice; the chosen level travels in VehicleControl.lvl,
	/// not in this index.
	/// </summary>
	public static int loading = 2;

	/// <summary>
	/// Binds the inspector textures to the styles; only the back style gets a pressed image, so the
	/// level buttons keep one look whether pressed or not.
	/// </summary>
	void Start () 
	{
		stBack.normal.background = back;
		stBack.active.background = backPressed;
		stLvl1.normal.background = lvl1;
		stLvl2.normal.background = lvl2;
		stLvl3.normal.background = lvl3;
		stLvl4.normal.background = lvl4;
		stLvl5.normal.background = lvl5;
		stLvl6.normal.background = lvl6;
		stLvl7.normal.background = lvl7;
		stLvl8.normal.background = lvl8;
		stLvl9.normal.background = lvl9;
		stLvl10.normal.background = lvl10;
		AppTrackerAndroid.loadModule ("inapp");
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// Draw order sets stacking: buttons first, then numbers and stars, then locks on top. Unity
	/// can call OnGUI several times per frame, once per GUI event, and GUI.Button reports true only
	/// for the event of the click.
	/// </summary>
	void OnGUI()
	{
		// Level 1 has no access check, so it is always playable.
		if (GUI.Button (new Rect(x1 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl1))
		{
			VehicleControl.lvl = 1;
			Application.LoadLevel(loading);
		}
		// GUI.Button comes before the access test so the button is drawn even when locked; with
		// the order swapped, short-circuiting would hide locked buttons. A click on a locked level
		// just does nothing. Levels 2 to 10 repeat this pattern with a threshold equal to the
		// level number.
		if (GUI.Button (new Rect(x2 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl2) && VehicleControl.access >= 2)
		{
			VehicleControl.lvl = 2;
			Application.LoadLevel(loading);
		}
		if (GUI.Button (new Rect(x3 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl3) && VehicleControl.access >= 3)
		{
			VehicleControl.lvl = 3;
			Application.LoadLevel(loading);
		}
		if (GUI.Button (new Rect(x4 - wButton / 2, yTop - hButton / 2, wButton, hButton), string.Empty, stLvl4) && VehicleControl.access >= 4)
		{
			VehicleControl.lvl = 4;
			Application.LoadLevel(loading);
		}
		// Second row starts again at column x1.
		if (GUI.Button (new Rect(x1 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl5) && VehicleControl.access >= 5)
		{
			VehicleControl.lvl = 5;
			Application.LoadLevel(loading);
		}
		if (GUI.Button (new Rect(x2 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl6) && VehicleControl.access >= 6)
		{
			VehicleControl.lvl = 6;
			Application.LoadLevel(loading);
		}
		if (GUI.Button (new Rect(x3 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl7) && VehicleControl.access >= 7)
		{
			VehicleControl.lvl = 7;
			Application.LoadLevel(loading);
		}
		if (GUI.Button (new Rect(x4 - wButton / 2, yMiddle - hButton / 2, wButton, hButton), string.Empty, stLvl8) && VehicleControl.access >= 8)
		{
			VehicleControl.lvl = 8;
			Application.LoadLevel(loading);
		}
		// Third row holds only levels 9 and 10, in columns x1 and x2.
		if (GUI.Button (new Rect(x1 - wButton / 2, yBottom - hButton / 2, wButton, hButton), string.Empty, stLvl9) && VehicleControl.access >= 9)
		{
			VehicleControl.lvl = 9;
			Application.LoadLevel(loading);
		}
		if (GUI.Button (new Rect(x2 - wButton / 2, yBottom - hButton / 2, wButton, hButton), string.Empty, stLvl10) && VehicleControl.access >= 10)
		{
			VehicleControl.lvl = 10;
			Application.LoadLevel(loading);
		}
		// Back button centred at 78 percent across and 87 percent down, sized 27 by 13.8 percent
		// of the screen.
		if (GUI.Button (new Rect(Screen.width * 0.78f - Screen.width * 0.27f / 2, Screen.height * 0.87f - Screen.height * 0.138f / 2, 
		                         Screen.width * 0.27f, Screen.height * 0.138f), string.Empty, stBack))
		{
			Application.LoadLevel(0);
		}

		// Each number sits numDistanceX left of and numDistanceY above its button's centre, inside
		// the button's top-left corner because those offsets stay within half the button size (8
		// vs 10 percent of width, 9 vs 14 percent of height).
		GUI.DrawTexture (new Rect(x1 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n1);
		GUI.DrawTexture (new Rect(x2 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n2);
		GUI.DrawTexture (new Rect(x3 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n3);
		GUI.DrawTexture (new Rect(x4 - numDistanceX - wNum / 2, yTop - numDistanceY - hNum / 2, wNum, hNum), n4);
		GUI.DrawTexture (new Rect(x1 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n5);
		GUI.DrawTexture (new Rect(x2 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n6);
		GUI.DrawTexture (new Rect(x3 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n7);
		GUI.DrawTexture (new Rect(x4 - numDistanceX - wNum / 2, yMiddle - numDistanceY - hNum / 2, wNum, hNum), n8);
		GUI.DrawTexture (new Rect(x1 - numDistanceX - wNum / 2, yBottom - numDistanceY - hNum / 2, wNum, hNum), n9);
		// n10's box is 5.6 percent of the width instead of 3, and starts 1 percent of the width
		// left of its anchor rather than half its width, so it is not centred like the
		// single-digit images: at 1280 wide it spans 71.68 px starting 12.8 px left of the anchor.
		GUI.DrawTexture (new Rect(x2 - numDistanceX - Screen.width * 0.01f, yBottom - numDistanceY - hNum / 2, Screen.width * 0.056f, hNum), n10);

		// Three stars per level on the row's centre line, at the column minus starsDistance, at
		// the column, and at the column plus starsDistance; star k is lit when the level's count
		// is at least k. A count of 2 lights the left and middle stars and leaves the right dark;
		// 0 or less leaves all dark, and anything above 3 lights all three.
		if (Win.lvl1StarsCount >= 1)
		{
			// Stars are square, wStar on each side (4 percent of the width); at 1280 wide they are
			// 51.2 px with centres 72.96 px apart, so they do not overlap.
			GUI.DrawTexture (new Rect(x1 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl1StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl1StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl2StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl2StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl2StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl3StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x3 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x3 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl3StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x3 - wStar / 2, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x3 - wStar / 2, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl3StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x3 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x3 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl4StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x4 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x4 - wStar / 2 - starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl4StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x4 - wStar / 2, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x4 - wStar / 2, yTop - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl4StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x4 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x4 - wStar / 2 + starsDistance, yTop - wStar / 2, wStar, wStar), starDark);
		}



		// Middle row: levels 5 to 8 use their own counts with the same three offsets around
		// yMiddle.
		if (Win.lvl5StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl5StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl5StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl6StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl6StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl6StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl7StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x3 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x3 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl7StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x3 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x3 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl7StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x3 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x3 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl8StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x4 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x4 - wStar / 2 - starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl8StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x4 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x4 - wStar / 2, yMiddle - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl8StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x4 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x4 - wStar / 2 + starsDistance, yMiddle - wStar / 2, wStar, wStar), starDark);
		}



		// Bottom row: only levels 9 and 10.
		if (Win.lvl9StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2 - starsDistance, yBottom - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2 - starsDistance, yBottom - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl9StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2, yBottom - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2, yBottom - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl9StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x1 - wStar / 2 + starsDistance, yBottom - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x1 - wStar / 2 + starsDistance, yBottom - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl10StarsCount >= 1)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2 - starsDistance, yBottom - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2 - starsDistance, yBottom - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl10StarsCount >= 2)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2, yBottom - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2, yBottom - wStar / 2, wStar, wStar), starDark);
		}
		if (Win.lvl10StarsCount >= 3)
		{
			GUI.DrawTexture (new Rect(x2 - wStar / 2 + starsDistance, yBottom - wStar / 2, wStar, wStar), starLight);
		} else {
			GUI.DrawTexture (new Rect(x2 - wStar / 2 + starsDistance, yBottom - wStar / 2, wStar, wStar), starDark);
		}



		// Locks come last so they draw over the button and stars of each level whose number
		// exceeds VehicleControl.access; level 1 never gets one. With access 4, levels 5 to 10
		// show locks.
		if (VehicleControl.access < 2)
		{
			// The lock is centred on the button; its height comes from the screen width (9
			// percent) like its width (8 percent), so it keeps the same shape at any aspect ratio.
			GUI.DrawTexture (new Rect(x2 - wLock / 2, yTop - hLock / 2, wLock, hLock), lockTex);
		}
		if (VehicleControl.access < 3)
		{
			GUI.DrawTexture (new Rect(x3 - wLock / 2, yTop - hLock / 2, wLock, hLock), lockTex);
		}
		if (VehicleControl.access < 4)
		{
			GUI.DrawTexture (new Rect(x4 - wLock / 2, yTop - hLock / 2, wLock, hLock), lockTex);
		}
		if (VehicleControl.access < 5)
		{
			GUI.DrawTexture (new Rect(x1 - wLock / 2, yMiddle - hLock / 2, wLock, hLock), lockTex);
		}
		if (VehicleControl.access < 6)
		{
			GUI.DrawTexture (new Rect(x2 - wLock / 2, yMiddle - hLock / 2, wLock, hLock), lockTex);
		}
		if (VehicleControl.access < 7)
		{
			GUI.DrawTexture (new Rect(x3 - wLock / 2, yMiddle - hLock / 2, wLock, hLock), lockTex);
		}
		if (VehicleControl.access < 8)
		{
			GUI.DrawTexture (new Rect(x4 - wLock / 2, yMiddle - hLock / 2, wLock, hLock), lockTex);
		}
		if (VehicleControl.access < 9)
		{
			GUI.DrawTexture (new Rect(x1 - wLock / 2, yBottom - hLock / 2, wLock, hLock), lockTex);
		}
		// Level 10 is the last lock; an access of 10 or more clears every lock.
		if (VehicleControl.access < 10)
		{
			GUI.DrawTexture (new Rect(x2 - wLock / 2, yBottom - hLock / 2, wLock, hLock), lockTex);
		}




	}
}
