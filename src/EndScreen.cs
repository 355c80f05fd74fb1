/*
 * Runs an end-of-round results screen drawn with Unity's immediate-mode GUI. Start loads textures,
 * picks font sizes by screen width, builds the localized strings and pushes the panels off-screen
 * by precomputing a slide offset. Update then eases that offset back to zero, and after that
 * counts the displayed score and collected values up to the totals handed in through SetStatics.
 * OnGUI draws an upper panel sliding down from above and a button row sliding up from below, both
 * scaled from an 800-pixel reference width. Buttons react only once a 256-frame delay ends or
 * ActiceButtons is called, and the counting step divides by a value only SetStatics assigns, so
 * SetStatics must run before the slide finishes.
 */
using UnityEngine;
using System;

//---------------------------------------------------
// class             : EndScreen
//
//---------------------------------------------------

[Serializable]
public class EndScreen : MonoBehaviour {

	//---------------------------------------------------
	// Global Texture2D variables
	//---------------------------------------------------
	private Texture2D zemin;
	private Texture2D cap;
	private Texture2D banner;
	private Texture2D sarea;
	private Texture2D garea;
	private Texture2D[] check;
	private Texture2D play;
	private Texture2D home;
	/// <summary>
	/// Character picture chosen in Start by appending the integer stored under scoud to the
	/// resource path.
	/// </summary>
	private Texture2D mychar;
	private Texture2D face;

	//---------------------------------------------------
	// Global Font variable
	//---------------------------------------------------
	private Font fnt;

	//---------------------------------------------------
	// Global String variables
	//---------------------------------------------------
	private string[] texts = new string[3];

	//---------------------------------------------------
	// Global Integer(Array) variables
	//---------------------------------------------------
	private int[] checks = new int[3];

	//---------------------------------------------------
	// Global Integer variables
	//---------------------------------------------------
	private int gcnt;
	private int pcnt;
	/// <summary>
	/// 0 while the buttons are locked; set to 1 when btnacttime runs out or ActiceButtons is
	/// called, and never reset here.
	/// </summary>
	private int btnactstate;
	/// <summary>
	/// Frames left before the buttons unlock; Start sets 256 and Update takes one off per frame.
	/// </summary>
	private int btnacttime;
	/// <summary>
	/// Score value currently shown; climbs toward pscore during counting.
	/// </summary>
	private int cntsc;
	private int pscore;
	/// <summary>
	/// Collected value currently shown; climbs toward pcollect.
	/// </summary>
	private int cntcl;
	private int pcollect;
	/// <summary>
	/// 1 while the count-up runs; set when the slide ends and cleared when the score reaches its
	/// total.
	/// </summary>
	private int sayid;
	/// <summary>
	/// Number of steps the totals are split into; SetStatics sets 8, 16 or 32.
	/// </summary>
	private int sayl;
	/// <summary>
	/// Vertical slide offset in pixels: the upper group is drawn at -sho and the button group at
	/// +sho.
	/// </summary>
	private int sho;
	/// <summary>
	/// Current slide speed; grows by 6 per step in SetAnim and shrinks by 6 per frame in Update.
	/// </summary>
	private int shy;

	// others
	private int fnt80;
	/// <summary>
	/// Pixel font sizes picked by SetFonts from the screen width.
	/// </summary>
	private int fnt40;
	private int fnt24;
	private int fnt18;
	/// <summary>
	/// Six localized strings: heading, pizza offer, two face-panel lines, play label and home
	/// label.
	/// </summary>
	private string[] txts;

	//---------------------------------------------------
	// Start 
	//---------------------------------------------------
	public virtual void Start() {
		
		zemin = (Texture2D)Resources.Load("textures/opps/zemin");
		banner = (Texture2D)Resources.Load("textures/end/pizza");
		sarea = (Texture2D)Resources.Load("textures/end/sarea");
		garea = (Texture2D)Resources.Load("textures/end/garea");
		play = (Texture2D)Resources.Load("textures/end/play");
		home = (Texture2D)Resources.Load("textures/opps/home");
		cap = (Texture2D)Resources.Load("textures/end/cap");
		mychar = (Texture2D)Resources.Load("textures/end/char" + PlayerPrefs.GetInt("scoud"));
		face = (Texture2D)Resources.Load("textures/end/face");
		
		//--- set fonts ---
		this.SetFonts();
		
		//--- set gold coins ---
		gcnt = PlayerPrefs.GetInt("gold");
		pcnt = PlayerPrefs.GetInt("pizza");
		
		//--- actives mouse after -----
		btnacttime = 256;
		
	}
	
	//---------------------------------------------------
	// Update
	//---------------------------------------------------
	public virtual void Update () {
		//--- if time is over then activate buttons ---
		if(btnacttime > 0) {
			// Counts frames rather than time, so the unlock delay depends on frame rate.
			btnacttime--;
			if(btnacttime < 1)
				btnactstate = 1;
		}
		//--- show animation ---
		if(shy > 0) {
			// Reverses SetAnim exactly: taking the speeds off in descending order brings sho back
			// to 0 on the frame shy reaches 0. With a 100-pixel width SetAnim stops at shy 36, sho
			// 126, and six frames remove 36, 30, 24, 18, 12 and 6 to leave 0.
			sho -= shy;
			shy -= 6;
			if(shy <= 0) {
				// Counting starts here, so sayl must already be set by SetStatics because it is
				// used as a divisor below.
				sayid = 1;
				transform.SendMessage("PlaySos", 4);
			}
		}
		//--- shows to score and coins ---
		if(sayid == 1) {
			// Collected items grow by pcollect/sayl per frame and snap to the total once within
			// one step of it. With pcollect below sayl the step is 0, so they stay at 0 until the
			// score count ends.
			if(cntcl < (pcollect - pcollect / sayl))
				cntcl += pcollect / sayl;
			else
				cntcl = pcollect;
			// The second test ends the count at once when the step rounds to 0. Example: pscore
			// 1000 gives sayl 32 and step 31, so cntsc rises 0, 31, ..., 961, then 992, and the
			// next frame, being past 969, snaps to 1000.
			if(cntsc < (pscore - pscore / sayl) && pscore / sayl > 0)
				cntsc += pscore / sayl;
			else {
				// Finishing the score also forces the collected count to its total and clears
				// sayid, so AddDisplay is sent once per count-up.
				cntsc = pscore;
				cntcl = pcollect;
				sayid = 0;
				SendMessage("AddDisplay");
			}
		}
		//--- if press escape ---
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("MainScreen");
	}
	
	//---------------------------------------------------
	// OnGUI
	//---------------------------------------------------
	public virtual void OnGUI() {
		
		//--- background texture ---
	    GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
		// Clearing the button backgrounds makes the buttons invisible, so only the textures drawn
		// under them show.
		GUI.skin.button.normal.background = null;
		GUI.skin.button.active.background = null;
		GUI.skin.button.hover.background = null;
		
		GUI.skin.label.font = fnt;
		
		// Upper content is shifted up by sho, so it starts above the screen and slides down as
		// Update reduces sho.
		GUI.BeginGroup(new Rect(0, -sho, Screen.width, Screen.height));
		
			//--- show end screen banner ----
			//-------------------------------
			int scrX = Screen.width * zemin.width / 800;
			// Every image keeps its aspect ratio at a width scaled from an 800-pixel reference: on
			// a 1600-pixel screen a 600-pixel-wide texture is drawn 1200 wide.
			int scrY = scrX * zemin.height / zemin.width;
			
			GUI.skin.label.fontSize = fnt40;
			int capX = Screen.width * cap.width / 800;
			int capY = capX * cap.height / cap.width;
			
			// Same arithmetic in the same order as capY above, so cheight equals the cap height;
			// it is kept because capY is reused for other images below.
			int cheight = Screen.width * cap.width / 800 * cap.height / cap.width;
			GUI.BeginGroup(new Rect(Screen.width / 2 - scrX / 2, Screen.height / 32, scrX, scrY + cheight / 2));
				// The panel starts three eighths of the way down the cap, so the cap overlaps its
				// top edge.
				GUI.DrawTexture(new Rect(0, capY / 2 - capY / 8, scrX, scrY), zemin);
				GUI.DrawTexture(new Rect(scrX / 2 - capX / 2, 0, capX, capY), cap);
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
				// Each text is drawn twice, a dark blue copy offset by 2 pixels and then a white
				// copy on top, giving a drop shadow.
				GUI.Label(new Rect(scrX / 2 - capX / 2, capY / 2 - capY / 16 + 2, capX, capY / 2), txts[0]);
				GUI.skin.label.normal.textColor = Color.white;
				GUI.Label(new Rect(scrX / 2 - capX / 2 + 2, capY / 2 - capY / 16, capX, capY / 2), txts[0]);
	
				//--- show character -----
				capX = Screen.width * mychar.width / 800;
				capY = capX * mychar.height / mychar.width;
				// Character sits at the left, its bottom edge placed slightly above the panel's
				// bottom.
				GUI.BeginGroup(new Rect(scrX / 64, scrY + scrY / 32 - scrY / 10 - capY, capX, capY));
					GUI.DrawTexture(new Rect(0, 0, capX, capY), mychar);
				GUI.EndGroup();
				
				//--- show numbers -------
				GUI.skin.label.fontSize = fnt40;
				capX = Screen.width * sarea.width / 800;
				capY = capX * sarea.height / sarea.width;
				// Score box sits right of centre below the cap; the collected box below it adds
				// its own height plus a gap of scrY/40.
				GUI.BeginGroup(new Rect(scrX / 2 - capX / 10, cheight + scrY / 16, capX, capY));
					GUI.DrawTexture(new Rect(0, 0, capX, capY), sarea);
					GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
					GUI.Label(new Rect(0, 2, capX, capY), string.Empty + cntsc);
					GUI.skin.label.normal.textColor = Color.white;
					GUI.Label(new Rect(2, 0, capX, capY), string.Empty + cntsc);
				GUI.EndGroup();
				capX = Screen.width * garea.width / 800;
				capY = capX * garea.height / garea.width;
				GUI.BeginGroup(new Rect(scrX / 2 - capX / 10, cheight + capY + scrY / 40 + scrY / 16, capX, capY));
					GUI.DrawTexture(new Rect(0, 0, capX, capY), garea);
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
					GUI.Label(new Rect(capX / 8, 2, capX - capX / 4, capY), string.Empty + cntcl);
					GUI.skin.label.normal.textColor = Color.white;
					GUI.Label(new Rect(capX / 8 + 2, 0, capX - capX / 4, capY), string.Empty + cntcl);
				GUI.EndGroup();
	
				//--- show messages ---
				GUI.skin.label.fontSize = fnt24;
				capX = Screen.width * banner.width / 800;
				capY = capX * banner.height / banner.width;
				// Three eighths of the cap height, the same vertical offset the panel is drawn at.
				int wmsg = cheight / 2 - cheight / 8;
				GUI.BeginGroup(new Rect(scrX / 2 - capX / 10, scrY + wmsg - scrY / 16 - capY - scrY / 10, capX, capY));
					GUI.DrawTexture(new Rect(0, 0, capX, capY), banner);
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
					GUI.Label(new Rect(capX / 3, 2, capX - capX / 3, capY), txts[1]);
					GUI.skin.label.normal.textColor = Color.white;
					GUI.Label(new Rect(capX / 3 + 2, 0, capX - capX / 3, capY), txts[1]);
				GUI.EndGroup();
				GUI.skin.label.fontSize = fnt18;
				capX = Screen.width * face.width / 800;
				capY = capX * face.height / face.width;
				GUI.BeginGroup(new Rect(scrX / 2 - capX / 10, scrY + wmsg - scrY / 40 - scrY / 16 - capY * 2 - scrY / 10, capX, capY));
					GUI.DrawTexture(new Rect(0, 0, capX, capY), face);
					GUI.skin.label.alignment = TextAnchor.LowerLeft;
					GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
					GUI.Label(new Rect(capX / 5, capY / 16 + 2, capX / 2, capY / 2), txts[2]);
					GUI.skin.label.normal.textColor = Color.white;
					GUI.Label(new Rect(capX / 5 + 2, capY / 16, capX / 2, capY / 2), txts[2]);
					GUI.skin.label.alignment = TextAnchor.UpperLeft;
					GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
					// txts[3] fills the lower half under txts[2], aligned to the top so the two
					// lines meet in the middle.
					GUI.Label(new Rect(capX / 5, capY / 2 + 2, capX / 2, capY / 2), txts[3]);
					GUI.skin.label.normal.textColor = Color.white;
					GUI.Label(new Rect(capX / 5 + 2, capY / 2, capX / 2, capY / 2), txts[3]);
				GUI.EndGroup();
			GUI.EndGroup();
		GUI.EndGroup();
	
		// Button row is shifted down by sho, so it rises from below the screen in step with the
		// upper group.
		GUI.BeginGroup(new Rect(0, sho, Screen.width, Screen.height));
		
			//--- show buttons ----
			//---------------------
			capX = Screen.width * play.width / 800;
			capY = capX * play.height / play.width;
			GUI.BeginGroup(new Rect(Screen.width / 2 - capX / 2, Screen.height / 32 + Screen.height / 48 + scrY, capX, capY));
				GUI.DrawTexture(new Rect(0, 0, capX, capY), play);
				// GUI.Button is evaluated first, so a click before the unlock is taken by the
				// button and then ignored.
				if(GUI.Button(new Rect(0, 0, capX, capY), " ") && btnactstate == 1) {
					play = (Texture2D)Resources.Load("textures/end/playf");
					Application.LoadLevel("GameScreen");
				}
				GUI.skin.label.fontSize = fnt40;
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
				GUI.Label(new Rect(capX / 3, 2, capX / 3 * 2, capY), txts[4]);
				GUI.skin.label.normal.textColor = Color.white;
				GUI.Label(new Rect(capX / 3 + 2, 0, capX / 3 * 2, capY), txts[4]);
			GUI.EndGroup();
			capX = Screen.width * home.width / 800;
			capY = capX * home.height / home.width;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.skin.label.fontSize = fnt24;
			// Home button lines up with the panel's left edge, at the same height as the play
			// button.
			GUI.BeginGroup(new Rect(Screen.width / 2 - scrX / 2, Screen.height / 32 + Screen.height / 48 + scrY, capX, capY));
				GUI.DrawTexture(new Rect(0, 0, capX, capY), home);
				GUI.skin.label.normal.textColor = new Color32(6, 77, 111, 255);
				GUI.Label(new Rect(0, capY / 2 + 2, capX, capY / 2), txts[5]);
				GUI.skin.label.normal.textColor = Color.white;
				GUI.Label(new Rect(2, capY / 2, capX, capY / 2), txts[5]);
				if(GUI.Button(new Rect(0, 0, capX, capY), " ") && btnactstate == 1) {
					home = (Texture2D)Resources.Load("textures/opps/homef");
					Application.LoadLevel("MainScreen");
				}
			GUI.EndGroup();
		
		GUI.EndGroup();
	}
	
	//---------------------------------------------------
	// SetStatics (int[])
	//---------------------------------------------------
	public virtual void SetStatics(int[] sts) {
		// sts needs at least two entries: score first, then collected count. Both shown counters
		// restart at 0.
		pscore = sts[0];
		pcollect = sts[1];
		cntsc = 0;
		cntcl = 0;
		// Larger scores get more steps: under 100 uses 8, under 500 uses 16 and anything else 32,
		// so the score count lasts about sayl frames.
		sayl = 32;
		if(pscore < 100)
			sayl = 8;
		else if(pscore < 500)
			sayl = 16;
	}
	
	//---------------------------------------------------
	// SetFonts
	//---------------------------------------------------
	private void SetFonts() {
		
		//--- set font sizes ---
		if(Screen.width > 1000) {
			// Three width bands: above 1000, above 700 and the rest.
			fnt80 = 160;
			fnt40 = 64;
			fnt24 = 44;
			fnt18 = 36;
		} else if(Screen.width > 700) {
			fnt80 = 128;
			fnt40 = 52;
			fnt24 = 32;
			fnt18 = 28;
		} else {
			fnt80 = 80;
			fnt40 = 36;
			fnt24 = 18;
			fnt18 = 14;
		}
		
		// SetAnim and SetLanguage run from here, so both finish within Start, before the first
		// Update or OnGUI.
		this.SetAnim();
		this.SetLanguage();
	}
	
	//---------------------------------------------------
	// SetAnim
	//---------------------------------------------------
	private void SetAnim() {
		bool akt = false;
		// Simulates the slide forward until the offset covers the screen width. Update plays it
		// back to 0, so the panels start fully off-screen and slow down as they arrive.
		while(!akt) {
			shy += 6;
			sho += shy;
			if(sho >= Screen.width)
				akt = true;
		}
		// PlaySos is sent to this GameObject's components with 2 here and with 4 when the slide
		// ends.
		transform.SendMessage("PlaySos", 2);
	}
	
	//---------------------------------------------------
	// SetLanguage
	//---------------------------------------------------
	private void SetLanguage() {
		txts = new string[6];
		// Any stored value outside 1 to 8, including 0 when the key is absent, falls through to
		// English.
		int lan = PlayerPrefs.GetInt("lan");
		switch(lan) {
			case 1: // Turkce
				txts[0] = "Skor";
				txts[1] = "Bedeva 3 Pizza";
				txts[2] = "Facebook'ta beğen";
				txts[3] = "2000 altın kazan";
				txts[4] = "Oyna";
				txts[5] = "Ana Menü";
			break;
			case 2: // Almanca
				txts[0] = "Partitur";
				txts[1] = "Kostenlos 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "Spielen";
				txts[5] = "Zuhause";
			break;
			case 3: // Ispanyolca
				txts[0] = "Puntuación";
				txts[1] = "Libre 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "Jugar";
				txts[5] = "Casa";
			break;
			case 4: // Italyanca
				txts[0] = "Punteggio";
				txts[1] = "Libero 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "Giocare";
				txts[5] = "Casa";
			break;
			case 5: // Rusca
				txts[0] = "оценка";
				txts[1] = "бесплатно 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "играть";
				txts[5] = "домой";
			break;
			case 6: // Cince
				txts[0] = "评分";
				txts[1] = "免费 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "播放";
				txts[5] = "家";
			break;
			case 7: // Japonca
				txts[0] = "スコア";
				txts[1] = "無料で 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "遊ぶ";
				txts[5] = "ホーム";
			break;
			case 8: // Korece
				txts[0] = "점수";
				txts[1] = "무료 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "재생";
				txts[5] = "홈";
			break;
			default: // English
				txts[0] = "Score";
				txts[1] = "Get Free 3 Pizza";
				txts[2] = "Login facebook";
				txts[3] = "Get 2000 Bonus";
				txts[4] = "Play";
				txts[5] = "Home";
			break;
		}
		
		switch(lan) {
			case 1: // turkish
				// Only language 1 loads the calibri font; every other value uses fnt.
				fnt = (Font)Resources.Load("fonts/calibri");
			break;
			default:
				fnt = (Font)Resources.Load("fonts/fnt");
			break;
		}
	}
	
	//---------------------------------------------------
	// ActiceButtons
	//---------------------------------------------------
	public virtual void ActiceButtons() {
		// Lets another component unlock the buttons before btnacttime runs out.
		btnactstate = 1;
	}
	
	//---------------------------------------------------
	// Main
	//---------------------------------------------------
	public virtual void Main() {
		
	}
	
	
}
