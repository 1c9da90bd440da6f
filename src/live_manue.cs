/*
 * Runs a main-menu scene with Unity's immediate-mode GUI. Start loads button and background
 * textures from Resources and lays out rectangles scaled from an 800x480 design. OnGUI then draws
 * one screen per pass, chosen from a set of boolean flags. Buttons move between screens by
 * flipping those flags, so the flags work as a small state machine in which the first true flag in
 * OnGUI's order wins. Coins, unlocked map and weapon, the chosen scene and the chosen weapon are
 * kept in PlayerPrefs. The map and weapon screens read these keys, the coin popups spend against
 * them, and picking a weapon loads the scene named by the stored CurrentScene key.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Every click sound and the music toggle go through GetComponent&lt;AudioSource&gt;(), so this
/// attribute makes Unity add an AudioSource when the component is added.
/// </summary>
[RequireComponent(typeof(AudioSource))]
 public class live_manue : MonoBehaviour{

	/// <summary>
	/// Start overwrites the normal, hover and active backgrounds of these styles from Resources, so
	/// any Inspector textures set for those states are replaced at runtime.
	/// </summary>
	public GUIStyle playStyle;
    public GUIStyle moreStyle;
    public GUIStyle soundon;
    public GUIStyle soundoff;
    public GUIStyle backStyle;
    
    public GUIStyle sharebtn;
    public GUIStyle facebookbtn;
    public GUIStyle twitterbtn;
    public GUIStyle leaderboardbtn;
    
    public Texture2D title;
    public Texture2D bg;
    public Texture2D mapbg;
    public Texture2D weaponbg;
    public Texture2D name1;
    public Texture2D aboutUs;

    public Texture2D dialogframe;
    public GUIStyle yes;
    public GUIStyle no;
    public GUIStyle help;
    public Rect playPos;
    /// <summary>
    /// Tracks whether the music is on; showgui uses it to choose between the soundon and soundoff
    /// styles at the same position.
    /// </summary>
    public bool IsSound=true;
    /// <summary>
    /// Screen flags read by OnGUI in a fixed order: Isdialog, helpdialog, levelshow, isMapPopup,
    /// Isweaponshow, isWeaponPopup; when all are false the main menu is drawn.
    /// </summary>
    public bool Isdialog;
    public  bool helpdialog;
    public bool levelshow;
    public  bool Isweaponshow;
	public bool isMapPopup;
	public bool isWeaponPopup;
	/// <summary>
	/// Static, so one value is shared by all instances and kept across scene loads; Start sets it
	/// false, and loadingbar also clears it once progress reaches 1.
	/// </summary>
	public static bool showtitle = true;
    public static bool isMenuAds = true;
    public Rect morePos;

    public Rect titlePos;
    public Rect namePos;

    public Rect helpose;
    public Rect soundpos;
    public Rect sharepos;
	public Rect facebookpos;
	public Rect twitterpos;
	public Rect leaderboardpos;
	
    public Rect aboutCPos;
    public Rect backPos;
    public AudioClip onbuttonclick;


    private bool loadbar = false;
    /// <summary>
    /// Rewritten every frame by Update from Time.time; loadingbar only uses it after clamping to
    /// 0..1.
    /// </summary>
    public float progress;
    /// <summary>
    /// Loading-bar origin and full size, computed in Start as fractions of the screen.
    /// </summary>
    public Vector2 pos, size;
    public Texture2D progressBarEmpty, loadingtexture;
    public Texture2D dalarsign;
    public Texture2D progressBarFull;
    /// <summary>
    /// Screen size cached once in Start; only the loading-bar math uses it.
    /// </summary>
    private float w, h;
	
	
	public int counter = 0;
	private AsyncOperation async;
	public Rect levelFramePos;
	public Rect backPos1;
	private bool isLoadingLevel;
	
	public GUIStyle buttonStyle;
	
	// Level Selection Textures
	public GUIStyle backStyle1;
	public GUIStyle map1,map2,map2Unlocked;
	
	//Weapon Selection Textures
	public GUIStyle shotgun;
	public GUIStyle sniper, sniperUnlocked;
	
	public GUIStyle level5Texture;
	public GUIStyle level6Texture;
	
	public Texture2D levelFrame;
	public Texture LevelLockedTexture;
	
	public Rect map1rect,map2rect,shotgunrect,sniperrect;
	
	public Texture2D mapPopupBG, weaponPopupBG;
	public GUIStyle purchaseButton, coinButton;
	
	public GUISkin guiSkin;
	public virtual void Awake()
    {
    }
    public virtual void  Start (){
       
		
		// Half volume applies to the looping source and to every PlayOneShot click, since both use
		// this AudioSource.
		GetComponent<AudioSource>().volume= 0.5f;
      
		// Clearing the static flag here means OnGUI goes straight to the dialog, map or main-menu
		// branches unless something sets it true again.
		showtitle = false;
		loadbar = true;
		
		w = Screen.width;
		h = Screen.height;
		
		// Example at 1280x720: pos is (384, 612) and size is (448, 21.6).
		pos = new Vector2(w *0.3f, h*0.85f);
        size = new Vector2(w *0.35f, h*0.03f);


        // Resources.Load paths are relative to a Resources folder; a missing asset loads as null
        // and the as-cast leaves that style state with no background.
        playStyle.normal.background = Resources.Load("Sprite/StartButtonOff") as Texture2D;
        playStyle.hover.background = Resources.Load("Sprite/StartButtonOn") as Texture2D;
        playStyle.active.background = Resources.Load("Sprite/StartButtonOn") as Texture2D;

        bg = Resources.Load("Background/MainMenuBG") as Texture2D;
        mapbg = Resources.Load("Background/MapSelectionBG") as Texture2D;
        weaponbg = Resources.Load("Background/WeaponSelectionBG") as Texture2D;
        name1 = Resources.Load("MainMenu/name") as Texture2D;


        sharebtn.normal.background = Resources.Load("Sprite/RateButtonOff") as Texture2D;
        sharebtn.hover.background = Resources.Load("Sprite/RateButtonOn") as Texture2D;
        sharebtn.active.background = Resources.Load("Sprite/RateButtonOn") as Texture2D;

        facebookbtn.normal.background = Resources.Load("Sprite/FacebookButtonOff") as Texture2D;
        facebookbtn.hover.background = Resources.Load("Sprite/FacebookButtonOn") as Texture2D;
        facebookbtn.active.background = Resources.Load("Sprite/FacebookButtonOn") as Texture2D;

        twitterbtn.normal.background = Resources.Load("Sprite/TwitterButtonOff") as Texture2D;
        twitterbtn.hover.background = Resources.Load("Sprite/TwitterButtonOn") as Texture2D;
        twitterbtn.active.background = Resources.Load("Sprite/TwitterButtonOn") as Texture2D;
		
		leaderboardbtn.normal.background = Resources.Load("Sprite/LeaderboardButtonOff") as Texture2D;
        leaderboardbtn.hover.background = Resources.Load("Sprite/LeaderboardButtonOn") as Texture2D;
        leaderboardbtn.active.background = Resources.Load("Sprite/LeaderboardButtonOn") as Texture2D;
		
		
		mapPopupBG = Resources.Load("Background/MapPurchaseBG") as Texture2D;
        weaponPopupBG = Resources.Load("Background/WeaponPurchaseBG") as Texture2D;

        purchaseButton.normal.background = Resources.Load("Sprite/PurchaseMapButtonOff") as Texture2D;
        purchaseButton.hover.background = Resources.Load("Sprite/PurchaseMapButtonOn") as Texture2D;
        purchaseButton.active.background = Resources.Load("Sprite/PurchaseMapButtonOn") as Texture2D;

        coinButton.normal.background = Resources.Load("LevelsMenu/CoinMapButtonOff") as Texture2D;
        coinButton.hover.background = Resources.Load("LevelsMenu/CoinMapButtonOn") as Texture2D;
        coinButton.active.background = Resources.Load("LevelsMenu/CoinMapButtonOn") as Texture2D;

        dialogframe = Resources.Load("dialog_frame") as Texture2D;
        aboutUs = Resources.Load("Help") as Texture2D;
        title = Resources.Load("Loading") as Texture2D;

        yes.normal.background = Resources.Load("Sprite/YesButtonOff") as Texture2D;
        yes.hover.background = Resources.Load("Sprite/YesButtonOn") as Texture2D;
        yes.active.background = Resources.Load("Sprite/YesButtonOn") as Texture2D;

        no.normal.background = Resources.Load("Sprite/NoButtonOff") as Texture2D;
        no.hover.background = Resources.Load("Sprite/NoButtonOn") as Texture2D;
        no.active.background = Resources.Load("Sprite/NoButtonOn") as Texture2D;

        moreStyle.normal.background = Resources.Load("Sprite/MoreButtonOff") as Texture2D;
        moreStyle.hover.background = Resources.Load("Sprite/MoreButtonOn") as Texture2D;
        moreStyle.active.background = Resources.Load("Sprite/MoreButtonOn") as Texture2D;

        soundon.normal.background = Resources.Load("Sprite/SoundButtonOn") as Texture2D;
        soundon.hover.background = Resources.Load("Sprite/SoundButtonOn") as Texture2D;
        soundon.active.background = Resources.Load("Sprite/SoundButtonOn") as Texture2D;

        soundoff.normal.background = Resources.Load("Sprite/SoundButtonOff") as Texture2D;
        soundoff.hover.background = Resources.Load("Sprite/SoundButtonOff") as Texture2D;
        soundoff.active.background = Resources.Load("Sprite/SoundButtonOff") as Texture2D;

        help.normal.background = Resources.Load("Sprite/ExitButtonOff") as Texture2D;
        help.hover.background = Resources.Load("Sprite/ExitButtonOn") as Texture2D;
        help.active.background = Resources.Load("Sprite/ExitButtonOn") as Texture2D;

        backStyle.normal.background = Resources.Load("Sprite/BackButtonOff") as Texture2D;
        backStyle.hover.background = Resources.Load("Sprite/BackButtonOn") as Texture2D;
        backStyle.active.background = Resources.Load("Sprite/BackButtonOn") as Texture2D;

        dalarsign = Resources.Load("Texture/CoinImage") as Texture2D;

        // Each rectangle is written in 800x480 design units and scaled by GetWidth/GetHeight; they
        // are computed once here, so a later resolution change does not move them.
        playPos = new Rect(GetWidth(610), GetHeight(200), GetWidth(200), GetHeight(80));
        morePos = new Rect(GetWidth(620), GetHeight(285), GetWidth(180), GetHeight(80));
        titlePos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        namePos = new Rect(GetWidth(20), GetHeight(35), GetWidth(350), GetHeight(100));


        helpose = new Rect(GetWidth(640), GetHeight(370), GetWidth(160), GetHeight(80));
        

        soundpos = new Rect(GetWidth(730), GetHeight(10), GetWidth(60), GetHeight(60));
        sharepos = new Rect(GetWidth(10), GetHeight(10), GetWidth(60), GetHeight(60));
		facebookpos = new Rect(GetWidth(100), GetHeight(10), GetWidth(60), GetHeight(60));
		twitterpos = new Rect(GetWidth(200), GetHeight(10), GetWidth(60), GetHeight(60));
		leaderboardpos = new Rect(GetWidth(300), GetHeight(10), GetWidth(60), GetHeight(60));


        aboutCPos = new Rect(0, 0, GetWidth(800), GetHeight(480));
        backPos = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
        
        map1rect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
        map2rect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
        shotgunrect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
        sniperrect = new Rect(GetWidth(0), GetHeight(270), GetWidth(80), GetHeight(50));
		levelFramePos = new Rect(0,0, GetWidth(800), GetHeight(480));
		backPos1 = new Rect(GetWidth(0), GetHeight(10), GetWidth(90), GetHeight(90));
		
		LevelLockedTexture = Resources.Load("LevelsMenu/lock") as Texture;
		levelFrame = Resources.Load("LevelsMenu/level screen") as Texture2D;

		backStyle1.normal.background = Resources.Load("Sprite/BackButtonOff") as Texture2D;
        backStyle1.hover.background = Resources.Load("Sprite/BackButtonOn") as Texture2D;
        backStyle1.active.background = Resources.Load("Sprite/BackButtonOn") as Texture2D;


        map1.normal.background = Resources.Load("Sprite/LakeLocked") as Texture2D;
        map1.hover.background = Resources.Load("Sprite/LakeUnlockedOff") as Texture2D;
        map1.active.background = Resources.Load("Sprite/LakeUnlockedOn") as Texture2D;

        map2.normal.background = Resources.Load("LevelsMenu/jungle") as Texture2D;
        map2Unlocked.normal.background = Resources.Load("LevelsMenu/jungleUnlocked") as Texture2D;
        map2Unlocked.hover.background = Resources.Load("LevelsMenu/jungleUnlockedFocus") as Texture2D;
        map2Unlocked.active.background = Resources.Load("LevelsMenu/jungleUnlockedFocus") as Texture2D;

        shotgun.normal.background = Resources.Load("LevelsMenu/gunM40A3") as Texture2D;
        shotgun.hover.background = Resources.Load("LevelsMenu/gunM40A3Focus") as Texture2D;
        shotgun.active.background = Resources.Load("LevelsMenu/gunM40A3Focus") as Texture2D;

        sniper.normal.background = Resources.Load("LevelsMenu/870mcs") as Texture2D;
        sniperUnlocked.normal.background = Resources.Load("LevelsMenu/870mcsUnlocked") as Texture2D;
        sniperUnlocked.hover.background = Resources.Load("LevelsMenu/870mcsUnlockedFocus") as Texture2D;
        sniperUnlocked.active.background = Resources.Load("LevelsMenu/870mcsUnlockedFocus") as Texture2D;

        level5Texture.normal.background = Resources.Load("LevelsMenu/Level 5") as Texture2D;
        level5Texture.hover.background = Resources.Load("LevelsMenu/Level 5") as Texture2D;
        level5Texture.active.background = Resources.Load("LevelsMenu/Level 5") as Texture2D;

        level6Texture.normal.background = Resources.Load("LevelsMenu/Level 6") as Texture2D;
        level6Texture.hover.background = Resources.Load("LevelsMenu/Level 6") as Texture2D;
        level6Texture.active.background = Resources.Load("LevelsMenu/Level 6") as Texture2D;
		
		// Unlock map 1
		PlayerPrefs.SetInt("LockedLevel1",1);
		PlayerPrefs.Save();
    }
    public virtual void Update()
    {
       // Time.time counts from game start, not scene start, so the clamped progress hits 1 after
       // about 11.1 seconds (1 / 0.09).
       progress = Time.time *0.09f;
		if(Input.GetKeyDown(KeyCode.Escape))
		{

		}

    }
    /// <summary>
    /// Unity may call OnGUI several times per frame for layout and repaint, so each branch redraws
    /// its screen every call; only the first true flag in this chain is drawn.
    /// </summary>
    public virtual void OnGUI()
    {
		// Assigning the skin first makes guiSkin.customStyles[2], used for the coin labels,
		// available to every screen below.
		GUI.skin = guiSkin;
		if (showtitle) {
			showTitle();
			loadingbar();
		} else if (Isdialog) {
			quitdialog();
		

		}
		else if(helpdialog)
		{
			showAboutWindow();
		}

		else if (levelshow)
			MapMenu();

		else if (isMapPopup)
			mappopup();
		
		else if (Isweaponshow)
			weaponshow();

		else if (isWeaponPopup)
			weaponpopup();
		else
			showgui();
    }

    /// <summary>
    /// Draws the main menu. Play opens the map screen, the exit-textured button opens the quit
    /// dialog, and the sound button toggles music.
    /// </summary>
    public virtual void showgui()
    {
        GUI.DrawTexture(titlePos, bg);

        // GUI.Button returns true only on the call where the click is released, so each flag
        // change below happens once per click.
        if (GUI.Button(playPos, "", playStyle))
        {
			levelshow = true;
            GetComponent<AudioSource>().PlayOneShot(onbuttonclick);

        }
        if (GUI.Button(sharepos, "", sharebtn))
        {
        }
		if (GUI.Button(facebookpos, "", facebookbtn))
        {
        }
		
		if (GUI.Button(twitterpos, "", twitterbtn))
        {
        }
		
		if (GUI.Button(leaderboardpos, "", leaderboardbtn))
        {
        }
		
		if (GUI.Button(morePos, "", moreStyle))
        {
        }
        // The help style carries the exit button textures, and clicking it opens the quit
        // confirmation rather than the about window.
        if (GUI.Button(helpose, "", help)) Isdialog = true;

        // Two separate ifs rather than if/else: after a click flips IsSound, the second check sees
        // the new value and draws the other button in the same pass.
        if (IsSound)
            if (GUI.Button(soundpos, "", soundon))
            {
                IsSound = false;
                GetComponent<AudioSource>().Stop();
            }
        if (!IsSound)
            if (GUI.Button(soundpos, "", soundoff))
            {
                IsSound = true;

                // Play restarts the AudioSource's own clip, then PlayOneShot layers the click
                // sound on top.
                GetComponent<AudioSource>().Play();
                GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
            }


    }
    /// <summary>
    /// Shows the quit confirmation over the main background. Yes quits the application and No
    /// clears Isdialog, which returns to the main menu.
    /// </summary>
    public virtual void quitdialog()
    {
        GUI.DrawTexture(titlePos, bg);
        GUI.DrawTexture(new Rect(GetWidth(200), GetHeight(0), GetWidth(380), GetHeight(490)), dialogframe);
        if (GUI.Button(new Rect(GetWidth(305), GetHeight(250), GetWidth(200), GetHeight(90)), "", yes))
        {
            GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
            // Application.Quit has no effect inside the Unity editor.
            Application.Quit();
        }
        if (GUI.Button(new Rect(GetWidth(305), GetHeight(350), GetWidth(200), GetHeight(90)), "", no))
        {
            Isdialog = false;
            GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
        }
    }
    /// <summary>
    /// Converts a y or height in 480-unit design space to pixels and truncates to int. Example at
    /// 1080 high: 200 gives 200*100/480 = 41.67 percent, and 1080*41.67/100 = 450.
    /// </summary>
    public virtual int GetHeight(float value)
    {
        float per = (value * 100) / 480;
        return (int)(Screen.height * per / 100);
    }
    /// <summary>
    /// Same conversion for x and width against an 800-unit design. Example at 1600 wide: 610 gives
    /// 76.25 percent, which is 1220 pixels.
    /// </summary>
    public virtual int GetWidth(float value)
    {
        float per = (value * 100) / 800;
        return (int)(Screen.width * per / 100);
    }

	/// <summary>
	/// Map selection screen. The first map always leads to weapon selection; the second needs
	/// Map2Unlocked set to 1, otherwise it opens the purchase popup.
	/// </summary>
	public virtual void MapMenu(){
		GUI.DrawTexture(titlePos, mapbg);
		
		GUI.DrawTexture(new Rect(Screen.width*0.8f, (Screen.height*0), Screen.width*0.2f, Screen.height * 0.15f), dalarsign);
		// GetInt returns 0 when TotalCash was never saved, so a new player sees 0.
		GUI.Label(new Rect(Screen.width*0.9f, Screen.height * 0.05f, Screen.width*0.1f,Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash").ToString() ,guiSkin.customStyles[2]);
		
		if (GUI.Button(backPos1,"",backStyle1)){
			levelshow =false;
			GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
		}
		
		if (GUI.Button(new Rect(Screen.width*0.06f, Screen.height*0.29f,Screen.width*0.45f,Screen.height*0.7f),"",map1))
		{
			
			Isweaponshow = true;
			levelshow =false;
			
			// The stored scene name is what weaponshow later passes to Application.LoadLevel.
			PlayerPrefs.SetString("CurrentScene", "scen");
			PlayerPrefs.Save();
		}
		
		// The drawn style follows the same Map2Unlocked value that the click handler checks, so
		// the picture matches what a click will do.
		if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.29f, Screen.width*0.45f,Screen.height*0.7f),"", PlayerPrefs.GetInt("Map2Unlocked")==1?map2Unlocked:map2))
		{
			
			if(PlayerPrefs.HasKey("Map2Unlocked") && PlayerPrefs.GetInt("Map2Unlocked")==1)
				{
				
				Isweaponshow = true;
				levelshow =false;
				
				PlayerPrefs.SetString("CurrentScene", "scen 1");
				PlayerPrefs.Save();
			}
			else
			{
				
				levelshow =false;
				isMapPopup = true;
			}
			
		}
		
		
		
	}
	
	/// <summary>
	/// Purchase popup for the second map. The coin button spends 2000 coins and returns to the map
	/// screen; Back returns without buying.
	/// </summary>
	public virtual void mappopup(){
		GUI.DrawTexture(titlePos, mapPopupBG);
		
		GUI.DrawTexture(new Rect(Screen.width*0.8f, (Screen.height*0), Screen.width*0.2f, Screen.height * 0.15f), dalarsign);
		
		GUI.Label(new Rect(Screen.width*0.9f, Screen.height * 0.05f, Screen.width*0.1f,Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash").ToString() ,guiSkin.customStyles[2]);
		
		if (GUI.Button(backPos1,"",backStyle1)){
			isMapPopup = false;
			levelshow =true;
			GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
		}
		
		GUI.Button(new Rect((Screen.width*0.25f), Screen.height * 0.5f ,(Screen.width*0.5f),Screen.height * 0.2f),"", purchaseButton);
		
		// The x offset uses the coin texture's pixel width. Example: a 1280-wide screen and a
		// 256-pixel texture put the button at x = 384.
		if (GUI.Button(new Rect((Screen.width*0.5f)-coinButton.normal.background.width, Screen.height * 0.7f ,(Screen.width*0.5f),Screen.height * 0.2f),"", coinButton))
			{
				int coins = PlayerPrefs.GetInt("TotalCash");
				// Strictly greater than 2000: 2500 coins leaves 500 and unlocks the map, while
				// exactly 2000 does nothing and keeps the popup open.
				if(coins > 2000)
				{
					PlayerPrefs.SetInt("TotalCash",coins-2000);
					PlayerPrefs.Save();
					PlayerPrefs.SetInt("Map2Unlocked",1);
					PlayerPrefs.Save();
					isMapPopup = false;
					levelshow =true;
				}
			
		}
		
	
	}
	
	/// <summary>
	/// Same purchase flow as mappopup but for Weapon2Unlocked; success or Back returns to weapon
	/// selection.
	/// </summary>
	public virtual void weaponpopup(){

		GUI.DrawTexture(titlePos, weaponPopupBG);

		GUI.DrawTexture(new Rect(Screen.width*0.8f, (Screen.height*0), Screen.width*0.2f, Screen.height * 0.15f), dalarsign);
		
		GUI.Label(new Rect(Screen.width*0.9f, Screen.height * 0.05f, Screen.width*0.1f,Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash").ToString() ,guiSkin.customStyles[2]);
		
		if (GUI.Button(backPos1,"",backStyle1)){
			isWeaponPopup = false;
			Isweaponshow = true;
			GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
		}

		GUI.Button(new Rect((Screen.width*0.25f), Screen.height * 0.5f ,(Screen.width*0.5f),Screen.height * 0.2f),"", purchaseButton);

		if (GUI.Button(new Rect((Screen.width*0.25f), Screen.height * 0.7f ,(Screen.width*0.5f),Screen.height * 0.2f),"", coinButton))
		{
			int coins = PlayerPrefs.GetInt("TotalCash");
			if(coins > 2000)
			{
				PlayerPrefs.SetInt("TotalCash",coins-2000);
				PlayerPrefs.Save();
				PlayerPrefs.SetInt("Weapon2Unlocked",1);
				PlayerPrefs.Save();
				isWeaponPopup = false;
				Isweaponshow = true;
			}
		}
	}
	
	
	/// <summary>
	/// Weapon selection. Either weapon stores CurrentWeapon (0 or 1) and loads the scene chosen on
	/// the map screen; the second weapon needs Weapon2Unlocked, otherwise it opens the weapon
	/// popup.
	/// </summary>
	public virtual void weaponshow(){
		
		GUI.DrawTexture(titlePos, weaponbg);
		
		GUI.DrawTexture(new Rect(Screen.width*0.8f, (Screen.height*0), Screen.width*0.2f, Screen.height * 0.15f), dalarsign);
		GUI.Label(new Rect(Screen.width*0.9f, Screen.height * 0.05f, Screen.width*0.1f,Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash").ToString() ,guiSkin.customStyles[2]);
		if (GUI.Button(backPos1,"",backStyle1)){
			levelshow=true;
			Isweaponshow=false;
		}
		
		if (GUI.Button(new Rect(Screen.width*0.06f,Screen.height*0.29f,Screen.width*0.45f,Screen.height*0.7f),"",shotgun))
		{
			print("pressed");
			
			// StartCoroutine runs Load up to its first yield immediately, so the activity
			// indicator is started before the scene load call below.
			StartCoroutine(Load());
			PlayerPrefs.SetInt("CurrentWeapon",0);
			PlayerPrefs.Save();
			
			// Loads by scene name from PlayerPrefs; this screen is reached only through MapMenu,
			// which sets the key first.
			Application.LoadLevel(PlayerPrefs.GetString("CurrentScene"));
		}
		
		if (GUI.Button(new Rect(Screen.width*0.5f, Screen.height*0.29f,Screen.width*0.45f,Screen.height*0.7f), "",PlayerPrefs.GetInt("Weapon2Unlocked")==1?sniperUnlocked:sniper))
		{
			
			if(PlayerPrefs.HasKey("Weapon2Unlocked") && PlayerPrefs.GetInt("Weapon2Unlocked")==1)
			{
				print("pressed");
				StartCoroutine(Load());
				PlayerPrefs.SetInt("CurrentWeapon",1);
				PlayerPrefs.Save();
				Application.LoadLevel(PlayerPrefs.GetString("CurrentScene"));
			}
			else
			{
				Isweaponshow = false;
				isWeaponPopup = true;
			}
		}
	}
	
	
	
	
	
	/// <summary>
	/// Draws one level button at pixel coordinates. The level is locked when PlayerPrefs
	/// LockedLevel plus the number reads 0, and an unlocked click loads that level by build index.
	/// </summary>
	public virtual void createLevelItem( int level, float x, float y, float w, float h, GUIStyle lvltextur){
		
		int Stars = PlayerPrefs.GetInt("level" + level);
		bool Lockbool;
		
		// A key that was never saved reads as 0, so every level except those explicitly set to 1
		// counts as locked.
		if(PlayerPrefs.GetInt("LockedLevel" + level) == 0)
			Lockbool = true;
		else
			Lockbool = false;

		Rect rect = new Rect(x, y, w, h);

		// GUI.Button is evaluated before the lock test, so the button is always drawn, but a click
		// on a locked level does nothing.
		if (GUI.Button(rect,"",lvltextur) && !Lockbool)
		{
			GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
			isLoadingLevel = true;
			Application.LoadLevel(level);
		}
		
		if(!Lockbool)
		{
			
		}

		if (Lockbool)
		{
			// buttonStyle is shared, so this overwrites its normal background for every later use
			// in the same GUI pass.
			buttonStyle.normal.background = LevelLockedTexture as Texture2D;
			if (GUI.Button(new Rect(x+GetWidth(38), y+GetHeight(10), GetWidth(40), GetHeight(60)), "", buttonStyle )){
			
			}
		}

	}

    /// <summary>
    /// Draws the loading label and a full-bar texture whose width grows with clamped progress, then
    /// ends the title state once progress is full.
    /// </summary>
    public virtual void loadingbar()
    {

		GUI.DrawTexture(new Rect(GetWidth(290), GetHeight(430), GetWidth(200), GetHeight(40)), loadingtexture);
        // Example at a size.x of 448 and progress 0.5: the drawn width is 224; ScaleToFit with
        // aspect size.x/size.y keeps the texture's proportions inside that rectangle.
        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull, ScaleMode.ScaleToFit, false, size.x / size.y);
		
		print("prograssbar..."+Mathf.Clamp01(progress));
		// Exact equality is reliable here because Clamp01 returns exactly 1 for any value at or
		// above 1.
		if(Mathf.Clamp01(progress)==1)
         showtitle = false;

    }
    
	
	
	
	/// <summary>
	/// Coroutine that shows the large platform activity indicator while a scene loads. The Handheld
	/// calls apply on mobile builds.
	/// </summary>
	public virtual IEnumerator Load()
    {

        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();


        yield return new WaitForSeconds(0);                             //just for good measure

    }

    /// <summary>
    /// Full-screen help image with a Back button that clears helpdialog and returns to the main
    /// menu.
    /// </summary>
    public virtual void showAboutWindow()
    {
        GUI.DrawTexture(aboutCPos, aboutUs);

        if (GUI.Button(backPos, "", backStyle))
        {
            helpdialog = false;
           
            GetComponent<AudioSource>().PlayOneShot(onbuttonclick);
           

        }
        
    }
	
	
	   /// <summary>
	   /// Title screen body: draws the Loading texture over the whole design area, and OnGUI pairs
	   /// it with loadingbar.
	   /// </summary>
	   public virtual void showTitle()
    {
        GUI.DrawTexture(aboutCPos, title);
    }
}
