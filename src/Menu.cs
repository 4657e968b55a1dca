/*
 * Drives a five-car selection screen with Unity's immediate-mode GUI. Start shows the car chosen
 * by the static index, loads saved star counts into shared static fields and sums them into
 * TotalStars.totalStars. OnGUI then runs on each GUI event, reading that total to decide which
 * cars are unlocked. Car N is usable only when the total reaches its threshold: car 1 always, then
 * 5, 9, 12 and 15 stars. The arrows move the index between 1 and 5 and swap which car object is
 * active. A locked car dims the next-menu button, draws a lock and lays out one star per point
 * needed, lit up to the current total.
 */
using UnityEngine;


/// <summary>
/// Holds no per-frame state besides the car index. Each OnGUI pass redraws everything from car and
/// TotalStars.totalStars.
/// </summary>
public class Menu : MonoBehaviour {
	/// <summary>
	/// The five car objects are scene models for indices 1 to 5. Start and the arrow handlers keep
	/// exactly one of them active while car stays in that range.
	/// </summary>
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	/// <summary>
	/// Toggled only by the arrow handlers: turned on when the newly selected car is locked, off
	/// when it is unlocked. Start leaves it as the scene set it.
	/// </summary>
	public GameObject box;
	/// <summary>
	/// Each pressable button has a normal texture and a pressed texture. Start pairs them into the
	/// GUIStyles below.
	/// </summary>
	public Texture2D butExit;
	public Texture2D butExitPressed;
	public Texture2D butMore;
	public Texture2D butMorePressed;
	public Texture2D butNextMenu;
	public Texture2D butNextMenuPressed;
	public Texture2D butNext;
	public Texture2D butPrev;
	public Texture2D butNextActive;
	public Texture2D butPrevActive;
	/// <summary>
	/// Lit stars mark points already earned and dark stars mark points still missing. There is one
	/// star per point of the shown car's unlock threshold.
	/// </summary>
	public Texture2D texStarLight;
	public Texture2D texStarDark;
	public Texture2D lockTex;
	/// <summary>
	/// Drawn as a plain texture in place of the next-menu button when the selected car is locked,
	/// so the spot shows no clickable control.
	/// </summary>
	public Texture2D nextMenuNoActive;
	
	/// <summary>
	/// The styles are filled in Start. OnGUI must not run before Start, or the buttons would draw
	/// with empty backgrounds.
	/// </summary>
	GUIStyle stExit = new GUIStyle();
	GUIStyle stMore = new GUIStyle();
	GUIStyle stNextMenu = new GUIStyle();
	GUIStyle stNext = new GUIStyle();
	GUIStyle stNextActive = new GUIStyle();
	GUIStyle stPrev = new GUIStyle();
	GUIStyle stPrevActive = new GUIStyle();
	
	/// <summary>
	/// These sizes are fractions of the screen taken once, when the component instance is created,
	/// not on each frame. The arrows are square, wArrow on a side, and centred on (xlArrow or
	/// xrArrow, yArrow). At a 1000 px height each arrow is 220 px and centred 600 px down.
	/// </summary>
	float wArrow = Screen.height * 0.22f;
	float yArrow = Screen.height * 0.6f;
	float xlArrow = Screen.width * 0.4f;
	float xrArrow = Screen.width * 0.95f;
	
	/// <summary>
	/// The lock's width and height both scale with screen width. It is centred at 66% across and
	/// 60% down.
	/// </summary>
	float wLock = Screen.width * 0.1f;
	float hLock = Screen.width * 0.11f;
	float xLock = Screen.width * 0.66f;
	float yLock = Screen.height * 0.6f;
	
	/// <summary>
	/// Menu buttons are centred on a point: the left edge is the centre minus wButton/2. At width
	/// 1000 the button is 220 wide, so a centre at 0.13 (x=130) gives a left edge at 20.
	/// </summary>
	float wButton = Screen.width * 0.22f;
	float hButton = Screen.height * 0.13f;

	/// <summary>
	/// Stars are square, wStar on a side. Car 2 uses one row at yStar. Cars 3 to 5 use a top row at
	/// yTopStar and a bottom row at yBottomStar.
	/// </summary>
	float wStar = Screen.height * 0.08f;
	float yStar = Screen.height * 0.22f;
	float yTopStar = Screen.height * 0.16f;
	float yBottomStar = Screen.height * 0.28f;

	/// <summary>
	/// Static, so the selection persists across scene loads within the same run. Start relies on it
	/// to reactivate the last chosen car when the menu is reloaded. Valid values are 1 to 5.
	/// </summary>
	public static int car = 1;
	void Start () {
		// All cars are switched off first so that only the one matching car ends up visible. If
		// car were outside 1 to 5, none would be shown.
		car1.SetActive (false);
		car2.SetActive (false);
		car3.SetActive (false);
		car4.SetActive (false);
		car5.SetActive (false);

		if (car==1) {
			car1.SetActive(true);		
		}
		if (car==2) {
			car2.SetActive(true);		
		}
		if (car==3) {
			car3.SetActive(true);		
		}
		if (car==4) {
			car4.SetActive(true);		
		}
		if (car==5) {
			car5.SetActive(true);		
		}

		// Each saved value is read only when its key exists. Otherwise the static field keeps
		// whatever value it already has, so a first run uses the defaults held in VehicleControl
		// and Win.
		if (PlayerPrefs.HasKey ("p2Access"))
			VehicleControl.access = PlayerPrefs.GetInt ("p2Access");
		// Ten levels each store their own star count under keys starsCount1 to starsCount10.
		if (PlayerPrefs.HasKey ("starsCount1"))
			Win.lvl1StarsCount = PlayerPrefs.GetInt ("starsCount1");	
		if (PlayerPrefs.HasKey ("starsCount2"))
			Win.lvl2StarsCount = PlayerPrefs.GetInt ("starsCount2");
		if (PlayerPrefs.HasKey ("starsCount3"))
			Win.lvl3StarsCount = PlayerPrefs.GetInt ("starsCount3");
		if (PlayerPrefs.HasKey ("starsCount4"))
			Win.lvl4StarsCount = PlayerPrefs.GetInt ("starsCount4");
		if (PlayerPrefs.HasKey ("starsCount5"))
			Win.lvl5StarsCount = PlayerPrefs.GetInt ("starsCount5");
		if (PlayerPrefs.HasKey ("starsCount6"))
			Win.lvl6StarsCount = PlayerPrefs.GetInt ("starsCount6");
		if (PlayerPrefs.HasKey ("starsCount7"))
			Win.lvl7StarsCount = PlayerPrefs.GetInt ("starsCount7");
		if (PlayerPrefs.HasKey ("starsCount8"))
			Win.lvl8StarsCount = PlayerPrefs.GetInt ("starsCount8");
		if (PlayerPrefs.HasKey ("starsCount9"))
			Win.lvl9StarsCount = PlayerPrefs.GetInt ("starsCount9");
		if (PlayerPrefs.HasKey ("starsCount10"))
			Win.lvl10StarsCount = PlayerPrefs.GetInt ("starsCount10");


		// Only the exit, more and next-menu buttons get an active (pressed) background. The arrow
		// styles use a single image each.
		stExit.normal.background = butExit;
		stExit.active.background = butExitPressed;

		stMore.normal.background = butMore;
		stMore.active.background = butMorePressed;

		stNextMenu.normal.background = butNextMenu;
		stNextMenu.active.background = butNextMenuPressed;

		// Arrows have two styles, not pressed states. stNext and stPrev draw the arrow at the end
		// of the range, and the Active variants draw it when another car lies in that direction.
		stNext.normal.background = butNext;
		stNextActive.normal.background = butNextActive;

		stPrev.normal.background = butPrev;
		stPrevActive.normal.background = butPrevActive;

		// The total is rebuilt from the ten level counts each time Start runs. It is the value
		// every unlock and star check in OnGUI compares against. For example, 3 stars on each of
		// three levels gives 9, which unlocks cars 1 to 3.
		TotalStars.totalStars = Win.lvl1StarsCount + Win.lvl2StarsCount + Win.lvl3StarsCount + Win.lvl4StarsCount + Win.lvl5StarsCount + Win.lvl6StarsCount + Win.lvl7StarsCount + Win.lvl8StarsCount + Win.lvl9StarsCount + Win.lvl10StarsCount;

		// Tracking Android
		AppTrackerAndroid.startSession ("YOUR_APPTRACKER_API_KEY");
		// A tracking session is started and a module is preloaded once per Start. Both calls are
		// made after the star totals are computed.
		AppTrackerAndroid.loadModuleToCache ("inapp");
	}
	
	void Update () {
	}

	/// <summary>
	/// Runs one or more times per frame, once per GUI event. GUI.Button returns true only on the
	/// event where a click completes, so each handler below fires once per click.
	/// </summary>
	void OnGUI(){
		// Opens a store page in the external browser or app. This menu scene stays loaded.
		if (GUI.Button (new Rect ((Screen.width * 0.13f) - (wButton/2), (Screen.height * 0.72f) - (hButton/2), wButton, hButton), "", stMore)) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.drivinggame");
		}
		// Application.Quit has no effect in the editor and only closes built players.
		if (GUI.Button (new Rect ((Screen.width * 0.13f) - (wButton/2), (Screen.height * 0.9f) - (hButton/2), wButton, hButton), "", stExit)) {
			Application.Quit();
		}

		// The circumstances under which the game is moving to Game Menu
		if ((car == 1) || ((car == 2) && (TotalStars.totalStars >= 5)) || ((car == 3) && (TotalStars.totalStars >= 9)) || ((car == 4) && (TotalStars.totalStars >= 12)) || ((car == 5) && (TotalStars.totalStars >= 15))) {
			if (GUI.Button (new Rect ((Screen.width * 0.87f) - (wButton/2), (Screen.height * 0.9f) - (hButton/2), wButton, hButton), "", stNextMenu)) {
				Application.LoadLevel (1);
			}
		} else {
			GUI.DrawTexture(new Rect ((Screen.width * 0.87f) - (wButton/2), (Screen.height * 0.9f) - (hButton/2), wButton, hButton), nextMenuNoActive);
		}

		// Because of && short-circuiting, this button is created only when car is 1. Its empty
		// body makes it a visual end stop that does nothing when clicked.
		if ((car == 1) && (GUI.Button (new Rect ((xlArrow - (wArrow/2)), (yArrow - (wArrow/2)), wArrow, wArrow), "", stPrev))) {
		}
		// The active left arrow is drawn only when a lower car exists. A click decrements car and
		// then applies the unlock test to the new value.
		if ((car > 1) && (GUI.Button (new Rect ((xlArrow - (wArrow/2)), (yArrow - (wArrow/2)), wArrow, wArrow), "", stPrevActive))) {
			car--;
			// Each branch turns on the new car and off the one just left (index+1). This keeps the
			// one-active-car rule without touching the other three.
			if (car == 1) {car1.SetActive(true); car2.SetActive(false);}
			if (car == 2) {car2.SetActive(true); car3.SetActive(false);}
			if (car == 3) {car3.SetActive(true); car4.SetActive(false);}
			if (car == 4) {car4.SetActive(true); car5.SetActive(false);}

			// Same unlock test as for the next-menu button, now applied to the newly selected car.
			// For example, with 7 stars, stepping back from car 3 to car 2 hides the box because 7
			// is at least 5.
			if ((car == 1) || ((car == 2) && (TotalStars.totalStars >= 5)) || ((car == 3) && (TotalStars.totalStars >= 9)) || ((car == 4) && (TotalStars.totalStars >= 12)) || ((car == 5) && (TotalStars.totalStars >= 15))) {
				box.SetActive(false);
			} else {
				box.SetActive(true);
			}
		}

		// Right-hand end stop: drawn only when car is 5, with an empty body.
		if ((car == 5) && (GUI.Button (new Rect ((xrArrow - (wArrow/2)), (yArrow - (wArrow/2)), wArrow, wArrow), "", stNext))) {
		}
		// The mirror of the left arrow. It increments car toward 5 and turns off the car at
		// index-1.
		if ((car < 5) && (GUI.Button (new Rect ((xrArrow - (wArrow/2)), (yArrow - (wArrow/2)), wArrow, wArrow), "", stNextActive))) {
			car++;
			if (car == 2) {car2.SetActive(true); car1.SetActive(false);}
			if (car == 3) {car3.SetActive(true); car2.SetActive(false);}
			if (car == 4) {car4.SetActive(true); car3.SetActive(false);}
			if (car == 5) {car5.SetActive(true); car4.SetActive(false);}

			// Checked after the increment. For example, with 7 stars, moving from car 2 to car 3
			// shows the box because 7 is below 9.
			if ((car == 1) || ((car == 2) && (TotalStars.totalStars >= 5)) || ((car == 3) && (TotalStars.totalStars >= 9)) || ((car == 4) && (TotalStars.totalStars >= 12)) || ((car == 5) && (TotalStars.totalStars >= 15))) {
				box.SetActive(false);
			} else {
				box.SetActive(true);
			}
		}

		// The empty true branch means the lock texture is drawn only for a locked car. This is the
		// same condition used for the next-menu button.
		if ((car == 1) || ((car == 2) && (TotalStars.totalStars >= 5)) || ((car == 3) && (TotalStars.totalStars >= 9)) || ((car == 4) && (TotalStars.totalStars >= 12)) || ((car == 5) && (TotalStars.totalStars >= 15))) {
		} else {
			// Lock DrawTexture
			GUI.DrawTexture (new Rect ((xLock - (wLock/2)), (yLock - (hLock/2)), wLock, hLock), lockTex);
		}

		// Car 2 needs 5 stars, so five stars are drawn in one row from 50% to 82% across, 8%
		// apart. Star k is lit when the total is at least k.
		if (car == 2) {
			if (TotalStars.totalStars >= 1) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.5f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.5f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 2) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.58f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.58f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 3) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.66f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.66f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 4) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.74f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.74f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 5) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.82f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.82f) - (wStar/2), (yStar - (wStar/2)), wStar, wStar), texStarDark);
			}
		}

		// Car 3 needs 9 stars: five on the top row from 50% to 82%, then four on the bottom row
		// shifted half a step, from 54% to 78%.
		if (car == 3) {
			if (TotalStars.totalStars >= 1) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.5f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.5f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 2) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.58f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.58f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 3) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.66f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.66f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 4) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.74f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.74f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 5) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.82f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.82f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			// The bottom row continues the numbering, so star 6 is lit from a total of 6. With a
			// total of 7, stars 1 to 7 are lit and 8 and 9 stay dark.
			if (TotalStars.totalStars >= 6) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 7) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 8) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 9) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
		}

		// Car 4 needs 12 stars, laid out as two rows of six from 46% to 86% across. Star k sits on
		// the top row for k up to 6 and on the bottom row above that.
		if (car == 4) {
			if (TotalStars.totalStars >= 1) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.46f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.46f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 2) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 3) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 4) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 5) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 6) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.86f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.86f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			// The bottom row restarts at 46% across and covers stars 7 to 12.
			if (TotalStars.totalStars >= 7) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.46f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.46f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 8) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 9) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 10) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 11) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 12) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.86f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.86f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
		}

		// Car 5 needs 15 stars: eight on the top row from 38% to 94%, then seven on the bottom row
		// from 42% to 90%.
		if (car == 5) {
			if (TotalStars.totalStars >= 1) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.38f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.38f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 2) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.46f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.46f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 3) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.54f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 4) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.62f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 5) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.7f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 6) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.78f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 7) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.86f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.86f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 8) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.94f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.94f) - (wStar/2), (yTopStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			// The bottom row starts half a step right of the top row and holds stars 9 to 15. The
			// fifteenth lights at the same total that unlocks this car.
			if (TotalStars.totalStars >= 9) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.42f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.42f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 10) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.5f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.5f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 11) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.58f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.58f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 12) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.66f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.66f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 13) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.74f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.74f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 14) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.82f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.82f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
			if (TotalStars.totalStars >= 15) {
				GUI.DrawTexture (new Rect ((Screen.width * 0.9f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarLight);
			} else {
				GUI.DrawTexture (new Rect ((Screen.width * 0.9f) - (wStar/2), (yBottomStar - (wStar/2)), wStar, wStar), texStarDark);
			}
		}
	}
}
