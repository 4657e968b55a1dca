/*
 * Shows a completion message once VehicleControl.win is set, grades the run from 0 to 3 stars from
 * Timer.tm, Timer.ts and the Health values, and stores the best grade per level and the
 * unlocked-level counter in PlayerPrefs. Update repeats this every frame while win stays true, and
 * a single delayed call to f loads scene 0 five seconds later.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
	public static int starCount;
	public static bool starsShow=false;
	/// <summary>
	/// Best grade per level; it only rises, and is saved under "starsCount" plus the level number.
	/// </summary>
	public static int lvl1StarsCount=0;
	public static int lvl2StarsCount=0;
	public static int lvl3StarsCount=0;
	public static int lvl4StarsCount=0;
	public static int lvl5StarsCount=0;
	public static int lvl6StarsCount=0;
	public static int lvl7StarsCount=0;
	public static int lvl8StarsCount=0;
	public static int lvl9StarsCount=0;
	public static int lvl10StarsCount=0;									
	
	void Start () 
	{
		guiText.text = string.Empty;
		// Screen.height is an int, so the division truncates: a 1080-pixel screen gives a font
		// size of 98.
		guiText.fontSize = (int)Screen.height/11;				
		starsShow=false;
	}
	
	void Update ()
	{
		if(VehicleControl.win)
		{
			starsShow=true;
			guiText.text = "LEVEL COMPLETED!";
			// Each later check overrides earlier ones. With tm 0, ts 5 and HP at 5% of max the
			// result is 0; with ts 20 and HP at 5% it is 1; with tm 1 and HP at 60% it is 3.
			starCount=2;
			if((Timer.tm>0)||(Timer.tm==0 && Timer.ts>30))
			{
				if(Health.currentHP>(Health.maxHP*0.5f))
				{
					starCount=3;
				}
			}
			if(Timer.tm==0 && Timer.ts<10 && Health.currentHP<(Health.maxHP*0.1f))
			{
				starCount=0;
			}
			if(Timer.tm==0 && Timer.ts<10 && Health.currentHP>=(Health.maxHP*0.1f))
			{
				starCount=1;
			}
			if(Timer.tm==0 && Timer.ts>=10 && Health.currentHP<(Health.maxHP*0.1f))
			{
				starCount=1;
			}
			// Without this guard each frame would queue another delayed load.
			if (!IsInvoking("f"))
			{
				Invoke ("f", 5f);
			}	
			// After the increment access no longer equals lvl, so later frames skip this block.
			if(VehicleControl.access==VehicleControl.lvl)
			{
				VehicleControl.access++;
				PlayerPrefs.SetInt ("p2Access", VehicleControl.access);
				PlayerPrefs.Save ();
			}		
			// A lvl outside 1 to 10 matches no case and stores no grade.
			switch(VehicleControl.lvl)
			{
				case 1:
					if(lvl1StarsCount<starCount)
					{
						lvl1StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount1", lvl1StarsCount);
					PlayerPrefs.Save ();
					break;	
				case 2:
					if(lvl2StarsCount<starCount)
					{
						lvl2StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount2", lvl2StarsCount);
					PlayerPrefs.Save ();
					break;
				case 3:
					if(lvl3StarsCount<starCount)
					{
						lvl3StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount3", lvl3StarsCount);
					PlayerPrefs.Save ();
					break;
				case 4:
					if(lvl4StarsCount<starCount)
					{
						lvl4StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount4", lvl4StarsCount);
					PlayerPrefs.Save ();
					break;
				case 5:
					if(lvl5StarsCount<starCount)
					{
						lvl5StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount5", lvl5StarsCount);
					PlayerPrefs.Save ();
					break;
				case 6:
					if(lvl6StarsCount<starCount)
					{
						lvl6StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount6", lvl6StarsCount);
					PlayerPrefs.Save ();
					break;
				case 7:
					if(lvl7StarsCount<starCount)
					{
						lvl7StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount7", lvl7StarsCount);
					PlayerPrefs.Save ();					
					break;
				case 8:
					if(lvl8StarsCount<starCount)
					{
						lvl8StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount8", lvl8StarsCount);
					PlayerPrefs.Save ();					
					break;
				case 9:
					if(lvl9StarsCount<starCount)
					{
						lvl9StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount9", lvl9StarsCount);
					PlayerPrefs.Save ();					
					break;
				case 10:
					if(lvl10StarsCount<starCount)
					{
						lvl10StarsCount=starCount;
					}
					PlayerPrefs.SetInt("starsCount10", lvl10StarsCount);
					PlayerPrefs.Save ();					
					break;
			}
		}
	} 
	
	void f()
	{
		// Loads the scene at build index 0.
		Application.LoadLevel(0);
	}
}
