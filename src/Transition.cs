/*
 * Handles button presses sent through Click, using the pressed control's GameObject name to choose
 * both a short sprite flash and the action that follows. Click starts the SwitchScreen coroutine.
 * The coroutine disables the button, shows an "On" sprite, waits animDelay, puts back an "Off"
 * sprite, waits triggerDelay, re-enables the button, and then tests the name against a long chain
 * of branches. Those branches switch panels through TransitionManager, read and write coins and
 * progress in PlayerPrefs, start purchases, ads and leaderboards, and drive the player's gun and
 * the duck round. Presses share state through PlayerPrefs: CurrentScene, stored by LakeUnlocked or
 * JungleLocked, is later handed to the Loading panel by the wave and state buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Prime31;

public class Transition : MonoBehaviour
{
	/// <summary>
	/// Prefix for the Resources paths of button sprites. The control name and "On" or "Off" are
	/// appended to it; for example, buttonPath "Buttons/" with control "StartButton" gives
	/// "Buttons/StartButtonOn" and "Buttons/StartButtonOff".
	/// </summary>
	public string buttonPath;
	public AudioClip buttonAudio;
	public bool backgroundMusicControl;
	public bool audioListenerControl;
	/// <summary>
	/// Seconds the "On" sprite stays before the "Off" sprite is put back. SwitchScreen overwrites
	/// this field for certain control names, so the new value carries over to later presses handled
	/// by this same component.
	/// </summary>
	public float animDelay;
	/// <summary>
	/// Seconds between putting back the "Off" sprite and running the control's action. SwitchScreen
	/// overwrites it the same way as animDelay.
	/// </summary>
	public float triggerDelay;
	public GameObject Explosion;

	bool pressed,never;

	/// <summary>
	/// When false, SwitchScreen skips putting back the "Off" sprite, so the sprite set at the start
	/// of the press stays on the button.
	/// </summary>
	[Header("Transition Info")]
	public bool useTransition=true;

	/// <summary>
	/// Shared by every instance. It is true from the start of a press until just before its action
	/// runs. If two presses overlap on different components, the first one to finish clears it.
	/// </summary>
	public static bool ButtonPressed=false;
	/// <summary>
	/// Entry point for a press. control must be the name of an active GameObject that carries a
	/// Button and an Image, because SwitchScreen looks it up by that name many times. The coroutine
	/// is started by its string name, so StopCoroutine("SwitchScreen") can stop it. Each call
	/// starts its own run, so presses on different controls can overlap.
	/// </summary>
	public void Click(string control) 
	{
		StartCoroutine("SwitchScreen",control);
	
	}


	/// <summary>
	/// Plays buttonAudio through the AudioSource on this GameObject, replacing whatever clip it
	/// held. The call fails if no AudioSource is attached.
	/// </summary>
	public void ClickSound()
	{
		GetComponent<AudioSource>().clip=buttonAudio;
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Runs one press from start to finish. It plays the visual flash and its timing first, then
	/// falls through a series of independent name tests in the dispatch. Each name in the dispatch
	/// has exactly one branch. A name that matches no branch gets only the flash and the delays.
	/// </summary>
	IEnumerator SwitchScreen(string control)
	{
		ButtonPressed=true;
		 // Disabling the button blocks repeat presses on the same control while this run waits.
		 GameObject.Find(control).GetComponent<Button>().interactable=false;
		// Both sprites start as null. For a ButtonTransition whose useTransition is false they
		// stay null, and both the flash step and the restore step skip that button.
		Sprite onSprite=null,offSprite=null;
		//buttons to be checked with controller
		if(GameObject.Find(control).GetComponent<ButtonTransition>())
		{
			if(GameObject.Find(control).GetComponent<ButtonTransition>().useTransition)
			{
				// Default sprites come from buttonPath plus the control name. The two names below
				// replace them with fixed paths that depend on an unlock flag.
				onSprite=Resources.Load<Sprite>(buttonPath+control+"On");
				offSprite=Resources.Load<Sprite>(buttonPath+control+"Off");

				// PlayerPrefs.GetInt returns 0 for a missing key, so an unset Map2Unlocked counts
				// as locked. In the locked case the on and off sprites are the same, so the button
				// shows no visible flash.
				if(control=="JungleLocked")
				{
					int unlocked =PlayerPrefs.GetInt("Map2Unlocked");
					if (unlocked==1)
					{
						onSprite=Resources.Load<Sprite>("Sprite/JungleUnlockedOn");
						offSprite=Resources.Load<Sprite>("Sprite/JungleUnlockedOff");
					}
					else if(unlocked!=1)
					{
						onSprite=Resources.Load<Sprite>("Sprite/JungleLocked");
						offSprite=Resources.Load<Sprite>("Sprite/JungleLocked");
					}
				}
				// Same rule as JungleLocked, using the Weapon2Unlocked flag.
				if(control=="Weapon2Locked")
				{
					int unlocked =PlayerPrefs.GetInt("Weapon2Unlocked");
					if (unlocked==1)
					{
						onSprite=Resources.Load<Sprite>("Sprite/Weapon2UnlockedOn");
						offSprite=Resources.Load<Sprite>("Sprite/Weapon2UnlockedOff");
					}
					else if(unlocked!=1)
					{
						onSprite=Resources.Load<Sprite>("Sprite/Weapon2Locked");
						offSprite=Resources.Load<Sprite>("Sprite/Weapon2Locked");
					}
				}
		
				GameObject.Find(control).GetComponent<Image>().sprite=onSprite;
			}
		}
		else
		{
			// Buttons without ButtonTransition always flash their "On" sprite, and the restore step
			// below gives them their "Off" sprite.
			offSprite=Resources.Load<Sprite>(buttonPath+control+"Off");
			GameObject.Find(control).GetComponent<Image>().sprite=Resources.Load<Sprite>(buttonPath+control+"On");
		}


		// These names get a fixed 0.15 s flash and a 0.1 s pause, so their action runs about 0.25
		// s after the press, and they play the click sound as well. Other names keep whatever
		// delays the fields already hold.
		if(control=="PlayButton"||control=="ExitButton"||control=="YesButton"
		   ||control=="NoButton"||control=="RateButton"||control=="MoreButton"
		   ||control=="LoginButton"||control=="FacebookButton"||control=="TwitterButton"
		   ||control=="LeaderboardButton"||control=="ResumeButton"||control=="PauseButton"
		   ||control=="MenuButton"||control=="BackButton"||control=="RestartButton"
		   ||control=="MenuFromPauseButton")
		{
			animDelay=0.15f;
			triggerDelay=0.1f;
			ClickSound();
		}

		// The fire control uses 0.01 s for each wait, so its shot runs about 0.02 s after the
		// press.
		if(control=="FireButton")
		{
			animDelay=0.01f;
			triggerDelay=0.01f;
		}
	
		// WaitForSeconds runs on scaled time. If timeScale were left at 0 (paused), the waits
		// below would never finish and the button would stay disabled. The time scale the press
		// found is put back after the waits, so a paused game stays paused behind its panel;
		// branches such as PauseButton and ResumeButton then set their own.
		float timeScale=Time.timeScale;
		Time.timeScale=1f;

		yield return new WaitForSeconds(animDelay);

		// The restore step repeats the ButtonTransition test from the flash step, so a button that
		// was never flashed is never given the null offSprite.
		if(useTransition)
		{
			if(GameObject.Find(control).GetComponent<ButtonTransition>())
			{
				if(GameObject.Find(control).GetComponent<ButtonTransition>().useTransition)
				{
					GameObject.Find(control).GetComponent<Image>().sprite=offSprite;
				}
			}
			else
			{
				GameObject.Find(control).GetComponent<Image>().sprite=offSprite;
			}
		}

		yield return new WaitForSeconds(triggerDelay);
		Time.timeScale=timeScale;

		// The button is re-enabled before the dispatch, so it is already interactable when any
		// branch below hides or shows panels.
		GameObject.Find(control).GetComponent<Button>().interactable=true;
		ButtonPressed=false;

		// Sends the Android back action to TransitionManager after the flash has finished.
		if(control=="BackButton")
		{
			TransitionManager.Instance.HandleAndroidBackButton(false);
		}
		if(control=="RateButton")
		{
			// Passes the store page address to the platform to open.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.duckhunting");
		}
		if(control=="LeaderboardButton")
		{
			LeaderboardIntegration.ShowLeaderboard();
		}

		// Flips the saved Sound flag between 0 and 1. It also sets the global listener volume and
		// shows the matching sprite, which replaces the sprite the restore step just applied. A
		// stored value other than 0 or 1 matches neither branch and changes nothing.
		if(control=="SoundButton")
		{
			if(PlayerPrefs.GetInt("Sound")==0)
			{
				PlayerPrefs.SetInt("Sound",1);
				PlayerPrefs.Save();
				GameObject.Find(control).GetComponent<Image>().sprite=Resources.Load<Sprite>(buttonPath+control+"On");
				AudioListener.volume=1;
				// The click plays only after the volume is raised back to 1, so it can be heard.
				// The branch that mutes sound plays no click.
				ClickSound();
			}
			else if(PlayerPrefs.GetInt("Sound")==1)
			{
				PlayerPrefs.SetInt("Sound",0);
				PlayerPrefs.Save();
				GameObject.Find(control).GetComponent<Image>().sprite=Resources.Load<Sprite>(buttonPath+control+"Off");
				AudioListener.volume=0;
			}
		}

		// Opens map selection. It refreshes the coin display and map lock states on the panel that
		// SetActive returns.
		if(control=="StartButton")
		{
			GameObject panel=TransitionManager.SetActive(GameScreen.MapSelection);
			panel.GetComponent<CoinReload>().Reload();
			panel.GetComponent<MapUnlocking>().CheckUnlock();
		}
		if(control=="MoreButton")
		{
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
		}
		if(control=="ExitButton")
		{
			// Exit shows a confirmation screen. Yes then quits the application, and No returns to
			// the main menu.
			TransitionManager.SetActive(GameScreen.Exit);
		}
		if(control=="YesButton")
		{
			// Application.Quit has no effect when the game runs inside the editor.
			Application.Quit();
		}
		if(control=="NoButton")
		{
			TransitionManager.SetActive(GameScreen.MainMenu);
		}
		// Choosing the first map records S1_WaveMode as CurrentScene. The wave buttons later pass
		// this value to the Loading panel through ProcessInterstitial.
		if(control=="LakeUnlocked")
		{
			GameObject panel=TransitionManager.SetActive(GameScreen.WeaponSelection);
			panel.GetComponent<CoinReload>().Reload();
			panel.GetComponent<WeaponUnlocking>().CheckUnlock();
			PlayerPrefs.SetString("CurrentScene","S1_WaveMode");
			PlayerPrefs.Save();
		}
		// For an unlocked second map, the player goes to weapon selection with CurrentScene set to
		// S2_InfinityMode, but only when signed in to Play Games. Otherwise a login popup opens. A
		// locked map opens the purchase panel instead.
		if(control=="JungleLocked")
		{
			int unlocked =PlayerPrefs.GetInt("Map2Unlocked");
			if (unlocked==1)
			{
				if(PlayGameServices.isSignedIn())
				{
					GameObject panel=TransitionManager.SetActive(GameScreen.WeaponSelection);
					panel.GetComponent<CoinReload>().Reload();
					panel.GetComponent<WeaponUnlocking>().CheckUnlock();
					PlayerPrefs.SetString("CurrentScene","S2_InfinityMode");
					PlayerPrefs.Save();
				}
				else
				{
					GameObject panel=TransitionManager.SetActive(GameScreen.LoginPopup);
					panel.GetComponent<CoinReload>().Reload();
				}
			}
			else if(unlocked!=1)
			{
				GameObject panel=TransitionManager.SetActive(GameScreen.MapPurchase);
				panel.GetComponent<CoinReload>().Reload();


				// The panel's CoinsPopup is reset and hidden each time the panel opens. The coin
				// purchase buttons turn it on later when the player has too few coins.
				panel.transform.FindChild("CoinsPopup").GetComponent<FadeOut>().Reset();
				panel.transform.FindChild("CoinsPopup").gameObject.SetActive(false);
			}
		}
		// Shows the leaderboard and then returns the player to map selection with fresh coin
		// counts.
		if(control=="LoginButton")
		{

			LeaderboardIntegration.ShowLeaderboard();
			GameObject panel=TransitionManager.SetActive(GameScreen.MapSelection);
			panel.GetComponent<CoinReload>().Reload();

		}
		if(control=="PurchaseMapButton")
		{
			// Only starts the store purchase for this product ID. This branch sets no unlock
			// flags.
			InAppPurchase.Purchase("duck_hunting_jungle_location");
		}
		// Buying the map with coins costs 4000. It also unlocks the second weapon and sets
		// AmmoClip to 100. For example, TotalCash 4500 becomes 500. With 3999 or fewer coins
		// nothing is charged, and the panel's CoinsPopup is shown.
		if(control=="CoinMapButton")
		{
			int value=PlayerPrefs.GetInt("TotalCash");
			if(value>=4000)
			{
				PlayerPrefs.SetInt("TotalCash",value-4000);
				PlayerPrefs.Save();
				
				PlayerPrefs.SetInt("Map2Unlocked",1);
				PlayerPrefs.Save();   
				
				PlayerPrefs.SetInt("Weapon2Unlocked",1);
				PlayerPrefs.Save();   
				
				PlayerPrefs.SetInt("AmmoClip",100);
				PlayerPrefs.Save(); 

				GameObject panel=TransitionManager.SetActive(GameScreen.MapSelection);
				panel.GetComponent<CoinReload>().Reload();
				panel.GetComponent<MapUnlocking>().CheckUnlock();
			}
			else
			{
				TransitionManager.GetChild("Canvas","MapPurchasePanel").transform.FindChild("CoinsPopup").gameObject.SetActive(true);
			}
		}
		// Selecting the first weapon saves CurrentWeapon 0. It then opens the round selection that
		// fits the stored CurrentScene: infinity states for S2_InfinityMode, and wave selection
		// for any other value, including an unset one.
		if(control=="Weapon1Button")
		{
			PlayerPrefs.SetInt("CurrentWeapon",0);
			PlayerPrefs.Save();

			if(PlayerPrefs.GetString("CurrentScene")=="S2_InfinityMode")
			{
				TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.InfinitySelection).GetComponent<InfinityUnlocking>().Reload();
			}
			else
				TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.WaveSelection).GetComponent<WaveUnlocking>().Reload();
		}
		// An unlocked second weapon is chosen as CurrentWeapon 1 and follows the same CurrentScene
		// routing as Weapon1Button. A locked one opens the weapon purchase panel with its
		// CoinsPopup reset and hidden.
		if(control=="Weapon2Locked")//multishot
		{
			int unlocked =PlayerPrefs.GetInt("Weapon2Unlocked");
			if (unlocked==1)
			{
				PlayerPrefs.SetInt("CurrentWeapon",1);
				PlayerPrefs.Save();

				if(PlayerPrefs.GetString("CurrentScene")=="S2_InfinityMode")
				{
					TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.InfinitySelection).GetComponent<InfinityUnlocking>().Reload();
				}
				else
					TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.WaveSelection).GetComponent<WaveUnlocking>().Reload();
			}
			else if(unlocked!=1)
			{
				GameObject panel=TransitionManager.SetActive(GameScreen.WeaponPurchase);
				panel.GetComponent<CoinReload>().Reload();

				panel.transform.FindChild("CoinsPopup").GetComponent<FadeOut>().Reset();
				panel.transform.FindChild("CoinsPopup").gameObject.SetActive(false);
			}
		}
		if(control=="PurchaseWeaponButton")
		{
			InAppPurchase.Purchase("duck_hunting_multi_shot_gun");
		}
		// The weapon costs 2000 coins and also sets AmmoClip to 100. For example, TotalCash 2500
		// becomes 500. When coins are short, the panel's CoinsPopup is shown.
		if(control=="CoinWeaponButton")
		{

			int value=PlayerPrefs.GetInt("TotalCash");

			if(value>=2000)
			{
				PlayerPrefs.SetInt("TotalCash",value-2000);
				PlayerPrefs.Save();
				
				PlayerPrefs.SetInt("Weapon2Unlocked",1);
				PlayerPrefs.Save();  	
				
				PlayerPrefs.SetInt("AmmoClip",100);
				PlayerPrefs.Save(); 

				GameObject panel=TransitionManager.SetActive(GameScreen.WeaponSelection);
				panel.GetComponent<CoinReload>().Reload();
				panel.GetComponent<WeaponUnlocking>().CheckUnlock();
			}
			else
			{
				TransitionManager.GetChild("Canvas","WeaponPurchasePanel").transform.FindChild("CoinsPopup").gameObject.SetActive(true);
			}
		}
		// These calls run after the time scale has been restored, so TimePause decides the final
		// pause state behind the Paused panel.
		if(control=="PauseButton")
		{
			TransitionManager.Menu();
			TransitionManager.TimePause();
			TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Paused).GetComponent<CoinReload>().Reload();
		}
		// Readies and fires the player's current gun. When both Clip and AmmoIn are at or below 0,
		// the bullet purchase popup opens, which also pauses time.
		if(control=="FireButton")
		{
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Ready();
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Shoot();
				if(GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Clip<=0&&GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.AmmoIn<=0)
				{
					print("Time bullet purchased called!");
					PurchaseBulletPopup();
				}
		}
		// Plays the whistle under the player's FPSCamera and tells the current duck group to land.
		// The button then deactivates itself, and GameObject.Find cannot locate it again while it
		// is inactive.
		if(control=="WhistleButton")
		{
			GameObject.FindWithTag("Player").transform.FindChild("FPSCamera").transform.FindChild("Whistle").GetComponent<AudioSource>().Play();
			GameObject.Find("DuckManager").GetComponent<DuckManager>().CurrentDuckGroup.GetComponent<DuckBehaviour>().Land();
			GameObject.Find(control).SetActive(false);
		}
		if(control=="BuyBulletsButton")
		{
			InAppPurchase.Purchase("duck_hunting_multi_shot_gun_bullets");
		}
		// Refilling for 500 coins sets the current gun's Clip to 100 and its state to Idle, then
		// returns to the HUD and resumes time. For example, TotalCash 700 becomes 200. When coins
		// are short, the bullet panel's CoinsPopup is shown.
		if(control=="500Button")
		{
			int value=PlayerPrefs.GetInt("TotalCash");
			
			if(value>=500)
			{
				PlayerPrefs.SetInt("TotalCash",value-500);
				PlayerPrefs.Save();
				
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.Clip=100;
				GameObject.FindWithTag("Player").GetComponent<GunHanddle>().CurrentGun.gunState=GunState.Idle;

				TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Hud);
				TransitionManager.TimeRelease();
				TransitionManager.GamePlay();
				
			}
			else
			{
				TransitionManager.GetChild("Canvas","BulletPurchasePanel").transform.FindChild("CoinsPopup").gameObject.SetActive(true);
			}
		}
		
		// Bullets are saved before SwitchGun(0) so the counts of the gun being left are not lost.
		// CurrentWeapon is set but not saved here.
		if(control=="GunSwitchButton")
		{
			TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Hud);

			//weapon2 to weapon1

			Variable.SaveBullets();
			GameObject.FindWithTag("Player").GetComponent<GunHanddle>().SwitchGun(0);
			PlayerPrefs.SetInt("CurrentWeapon",0);

			TransitionManager.TimeRelease();
			TransitionManager.GamePlay();
			// Hides the gun2Cover object on GamePlay after switching to weapon 0.
			GameObject.Find("GamePlay").GetComponent<GamePlay>().gun2Cover.SetActive(false);

		}
		if(control=="ResumeButton")
		{
			TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Hud);
			TransitionManager.GamePlay();
			TransitionManager.TimeRelease();

		}
		// Restart saves bullets and loads the currently active scene again through the Loading
		// panel. An interstitial ad is requested at the same time.
		if(control=="RestartButton")
		{
			Variable.SaveBullets();
			TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Loading);
			TransitionManager.GetChild("Canvas",GameScreen.Loading).GetComponent<Loading>().sceneName=SceneManager.GetActiveScene().name;

			SimpleGoogleAdmobScript.Instance.ShowInterstitial();
		}

		// Unlike MenuButton, this branch calls TransitionManager.Menu before loading the main menu
		// scene.
		if(control=="MenuFromPauseButton")
		{
			Variable.SaveBullets();
			TransitionManager.Menu();
			
			
			TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Loading);
			TransitionManager.GetChild("Canvas",GameScreen.Loading).GetComponent<Loading>().sceneName="S0_MainMenu";
			
			SimpleGoogleAdmobScript.Instance.ShowInterstitial();
		}
		
		if(control=="MenuButton")
		{
			Variable.SaveBullets();
			
			TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Loading);
			TransitionManager.GetChild("Canvas",GameScreen.Loading).GetComponent<Loading>().sceneName="S0_MainMenu";
			
			SimpleGoogleAdmobScript.Instance.ShowInterstitial();
		}

		#region PlayWaveMode
		// Wave 1 has no lock check. It stores WaveLevel 1 and loads the scene held in
		// CurrentScene.
		if(control == "Wave1")
		{
			PlayerPrefs.SetInt("WaveLevel",1);
			PlayerPrefs.Save();			
			ProcessInterstitial();			
		}
		// Lock state is read from the name of the sprite the button currently shows. "Wave2Locked"
		// shows the locked-wave info. The three unlocked names start the wave. Any other sprite
		// name does nothing. This check runs after the restore step, which may have swapped in the
		// sprite loaded from buttonPath plus control plus "Off"; that is why the control+"Off"
		// name counts as unlocked.
		if(control == "Wave2")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave2Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}			
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",2);
				PlayerPrefs.Save();
				ProcessInterstitial();			
			}
		}
		// Same sprite-name test as Wave2, using this button's own Locked name and level 3.
		if(control == "Wave3")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave3Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",3);
				PlayerPrefs.Save();
				ProcessInterstitial();	
			}
		}
		// Same sprite-name test, level 4.
		if(control == "Wave4")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave4Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",4);
				PlayerPrefs.Save();
				ProcessInterstitial();	
			}
		}
		// Same sprite-name test, level 5.
		if(control == "Wave5")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave5Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",5);
				PlayerPrefs.Save();
				ProcessInterstitial();	
			}
		}
		// Same sprite-name test, level 6.
		if(control == "Wave6")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "Wave6Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",6);
				PlayerPrefs.Save();
				ProcessInterstitial();	
			}
		}
		// Moves the player to the next position and returns to the HUD. In wave mode it also
		// advances WaveLevel by one and resets the matching wave.
		if(control=="NextButton")
		{
			{
				TransitionManager.SetActive("Canvas",null,"Canvas",null,"HudPanel");
				TransitionManager.CurrentScreen=GameScreen.GamePlay;
				
				GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition();
				
				TransitionManager.GamePlay();
				
				GamePlay gp=GameObject.Find("GamePlay").GetComponent<GamePlay>();
				if(gp.waveMode)
				{
					int waveno=PlayerPrefs.GetInt("WaveLevel");
					// For example, a stored WaveLevel of 3 becomes 4, which calls ResetWave4 and
					// stores 4. A stored 6 or higher matches no branch, so WaveLevel stays
					// unchanged and no wave is reset, though the move and the HUD switch still
					// happen. waveno is 1 only when WaveLevel was 0 or unset. These SetInt calls
					// are not followed by Save here.
					waveno++;
					print("wave no "+waveno);
					if(waveno==1)
					{
						gp.ResetWave1();
						
						PlayerPrefs.SetInt("WaveLevel",waveno);
						
					}
					else if(waveno==2)
					{
						gp.ResetWave2();
						
						
						PlayerPrefs.SetInt("WaveLevel",waveno);
						
					}
					else if(waveno==3)
					{
						gp.ResetWave3();
						
						
						PlayerPrefs.SetInt("WaveLevel",waveno);
						
					}
					else if(waveno==4)
					{
						gp.ResetWave4();
						
						PlayerPrefs.SetInt("WaveLevel",waveno);
						
					}
					else if(waveno==5)
					{
						gp.ResetWave5();
						
						
						PlayerPrefs.SetInt("WaveLevel",waveno);
						
					}
					else if(waveno==6)
					{
						gp.ResetWave6();
						
						
						PlayerPrefs.SetInt("WaveLevel",waveno);
						
					}
				}
				
				TransitionManager.TimeRelease();
				
			}
		}

		// Starts a wave inside the running scene instead of loading a new one. StartWave1 runs
		// before ResetWave1, and time is released only after the HUD and GamePlay state are set.
		if(control == "GamePlayWave1")
		{

			PlayerPrefs.SetInt("WaveLevel",1);
			PlayerPrefs.Save();
			GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave1();
			GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave1();

			TransitionManager.SetActive("Canvas",null,"Canvas",null,"HudPanel");
			TransitionManager.CurrentScreen=GameScreen.GamePlay;
			TransitionManager.GamePlay();
			TransitionManager.TimeRelease();			
			
		}
		// Uses the same sprite-name lock test as the Wave buttons, except that the locked name is
		// "GamePlayWave2Locked".
		if(control == "GamePlayWave2")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave2Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",2);
				PlayerPrefs.Save();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave2();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave2();
				
				TransitionManager.SetActive("Canvas",null,"Canvas",null,"HudPanel");
				TransitionManager.CurrentScreen=GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}
		if(control == "GamePlayWave3")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave3Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",3);
				PlayerPrefs.Save();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave3();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave3();
				
				TransitionManager.SetActive("Canvas",null,"Canvas",null,"HudPanel");
				TransitionManager.CurrentScreen=GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}
		if(control == "GamePlayWave4")
		{
	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave4Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",4);
				PlayerPrefs.Save();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave4();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave4();				
				TransitionManager.SetActive("Canvas",null,"Canvas",null,"HudPanel");
				TransitionManager.CurrentScreen=GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
			
		}
		if(control == "GamePlayWave5")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave5Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",5);
				PlayerPrefs.Save();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave5();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave5();			
				TransitionManager.SetActive("Canvas",null,"Canvas",null,"HudPanel");
				TransitionManager.CurrentScreen=GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}			
		}
		if(control == "GamePlayWave6")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == "GamePlayWave6Locked")
			{
				TransitionManager.GetChild(GameScreen.WaveSelection,"LockedWaveInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				PlayerPrefs.SetInt("WaveLevel",6);
				PlayerPrefs.Save();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().StartWave6();
				GameObject.Find("GamePlay").GetComponent<GamePlay>().ResetWave6();
				
				TransitionManager.SetActive("Canvas",null,"Canvas",null,"HudPanel");
				TransitionManager.CurrentScreen=GameScreen.GamePlay;
				TransitionManager.GamePlay();
				TransitionManager.TimeRelease();
			}
		}
		#endregion


		#region StatesMode
		// States 1 to 39 have no lock check. Each one stores its number as StateLevel and loads
		// CurrentScene through ProcessInterstitial.
		if(control == "State (1)")
		{
			PlayerPrefs.SetInt("StateLevel",1);
			PlayerPrefs.Save();	
			ProcessInterstitial();	
		}	
		if(control == "State (2)")
		{
			PlayerPrefs.SetInt("StateLevel",2);
			PlayerPrefs.Save();	
			ProcessInterstitial();	
		}	
		if(control == "State (3)")
		{
			PlayerPrefs.SetInt("StateLevel",3);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (4)")
		{
			PlayerPrefs.SetInt("StateLevel",4);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (5)")
		{
			PlayerPrefs.SetInt("StateLevel",5);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (6)")
		{
			PlayerPrefs.SetInt("StateLevel",6);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (7)")
		{
			PlayerPrefs.SetInt("StateLevel",7);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (8)")
		{
			PlayerPrefs.SetInt("StateLevel",8);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (9)")
		{
			PlayerPrefs.SetInt("StateLevel",9);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (10)")
		{
			PlayerPrefs.SetInt("StateLevel",10);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (11)")
		{
			PlayerPrefs.SetInt("StateLevel",11);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (12)")
		{
			PlayerPrefs.SetInt("StateLevel",12);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (13)")
		{
			PlayerPrefs.SetInt("StateLevel",13);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (14)")
		{
			PlayerPrefs.SetInt("StateLevel",14);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (15)")
		{
			PlayerPrefs.SetInt("StateLevel",15);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (16)")
		{
			PlayerPrefs.SetInt("StateLevel",16);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (17)")
		{
			PlayerPrefs.SetInt("StateLevel",17);
			PlayerPrefs.Save();
			ProcessInterstitial();			
		}	
		if(control == "State (18)")
		{
			PlayerPrefs.SetInt("StateLevel",18);
			PlayerPrefs.Save();
			ProcessInterstitial();			
		}	
		if(control == "State (19)")
		{
			PlayerPrefs.SetInt("StateLevel",19);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (20)")
		{
			PlayerPrefs.SetInt("StateLevel",20);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (21)")
		{
			PlayerPrefs.SetInt("StateLevel",21);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (22)")
		{
			PlayerPrefs.SetInt("StateLevel",22);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (23)")
		{
			PlayerPrefs.SetInt("StateLevel",23);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (24)")
		{
			PlayerPrefs.SetInt("StateLevel",24);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (25)")
		{
			PlayerPrefs.SetInt("StateLevel",25);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (26)")
		{
			PlayerPrefs.SetInt("StateLevel",26);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (27)")
		{
			PlayerPrefs.SetInt("StateLevel",27);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (28)")
		{
			PlayerPrefs.SetInt("StateLevel",28);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (29)")
		{
			PlayerPrefs.SetInt("StateLevel",29);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (30)")
		{
			PlayerPrefs.SetInt("StateLevel",30);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (31)")
		{
			PlayerPrefs.SetInt("StateLevel",31);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (32)")
		{
			PlayerPrefs.SetInt("StateLevel",32);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (33)")
		{
			PlayerPrefs.SetInt("StateLevel",33);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (34)")
		{
			PlayerPrefs.SetInt("StateLevel",34);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		if(control == "State (35)")
		{
			PlayerPrefs.SetInt("StateLevel",35);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (36)")
		{
			PlayerPrefs.SetInt("StateLevel",36);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (37)")
		{
			PlayerPrefs.SetInt("StateLevel",37);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (38)")
		{
			PlayerPrefs.SetInt("StateLevel",38);
			PlayerPrefs.Save();		
			ProcessInterstitial();	
		}	
		if(control == "State (39)")
		{
			PlayerPrefs.SetInt("StateLevel",39);
			PlayerPrefs.Save();	
			ProcessInterstitial();		
		}	
		// From state 40 onward, a sprite named control plus "Locked" shows LockedStateInfo on the
		// infinity selection panel. The unlocked names are the same as in the wave test.
		if(control == "State (40)")
		{		
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}			
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",40);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (41)")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",41);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
				
		}	
		if(control == "State (42)")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",42);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (43)")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",43);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (44)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",44);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (45)")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",45);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (46)")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}			
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",46);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (47)")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",47);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (48)")
		{		
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",48);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (49)")
		{		
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",49);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (50)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",50);
				PlayerPrefs.Save();
				ProcessInterstitial();
			}
		}	
		if(control == "State (51)")
		{	
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
			        GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",51);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		if(control == "State (52)")
		{
			if(GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Locked")
			{
				TransitionManager.GetChild(GameScreen.InfinitySelection,"LockedStateInfo").SetActive(true);
			}	
			else if(GameObject.Find(control).GetComponent<Image>().sprite.name == "WaveUnlocked" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == "CurrentWave" ||
		        	GameObject.Find(control).GetComponent<Image>().sprite.name == control+"Off")
			{
				
				PlayerPrefs.SetInt("StateLevel",52);
				PlayerPrefs.Save();	
				ProcessInterstitial();	
			}
		}	
		#endregion
		
		#region PlayStateMode
		// Stores StateLevel and restarts infinity play inside the current scene through
		// ProcessStates. Only the state numbers listed in this region have a branch.
		if(control=="GamePlayState (1)")
		{
			
			PlayerPrefs.SetInt("StateLevel",1);
			PlayerPrefs.Save();	
			
			ProcessStates();
		}
		if(control=="GamePlayState (2)")
		{

			PlayerPrefs.SetInt("StateLevel",2);
			PlayerPrefs.Save();	

			ProcessStates();
		}
		if(control=="GamePlayState (3)")
		{

			PlayerPrefs.SetInt("StateLevel",3);
			PlayerPrefs.Save();	

			ProcessStates();
		}
		if(control=="GamePlayState (4)")
		{

			PlayerPrefs.SetInt("StateLevel",4);
			PlayerPrefs.Save();	

			ProcessStates();
		}
		if(control=="GamePlayState (5)")
		{

			PlayerPrefs.SetInt("StateLevel",5);
			PlayerPrefs.Save();	

			ProcessStates();
		}
		if(control=="GamePlayState (7)")
		{

			PlayerPrefs.SetInt("StateLevel",7);
			PlayerPrefs.Save();	

			ProcessStates();
		}
		if(control=="GamePlayState (8)")
		{

			PlayerPrefs.SetInt("StateLevel",8);
			PlayerPrefs.Save();	

			ProcessStates();
		}
		if(control=="GamePlayState (9)")
		{

			PlayerPrefs.SetInt("StateLevel",9);
			PlayerPrefs.Save();	
			ProcessStates();
		}
		if(control=="GamePlayState (10)")
		{

			PlayerPrefs.SetInt("StateLevel",10);
			PlayerPrefs.Save();	

			ProcessStates();
		}
		if(control=="GamePlayState (11)")
		{

			PlayerPrefs.SetInt("StateLevel",11);
			PlayerPrefs.Save();	

			ProcessStates();
		}

		//14
		if(control=="GamePlayState (14)")
		{

			PlayerPrefs.SetInt("StateLevel",14);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//16
		if(control=="GamePlayState (16)")
		{

			PlayerPrefs.SetInt("StateLevel",16);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//17
		if(control=="GamePlayState (17)")
		{

			PlayerPrefs.SetInt("StateLevel",17);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//18
		if(control=="GamePlayState (18)")
		{

			PlayerPrefs.SetInt("StateLevel",18);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//20
		if(control=="GamePlayState (20)")
		{

			PlayerPrefs.SetInt("StateLevel",20);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//22
		if(control=="GamePlayState (22)")
		{

			PlayerPrefs.SetInt("StateLevel",22);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//23
		if(control=="GamePlayState (23)")
		{

			PlayerPrefs.SetInt("StateLevel",23);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//24
		if(control=="GamePlayState (24)")
		{

			PlayerPrefs.SetInt("StateLevel",24);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//29
		if(control=="GamePlayState (29)")
		{

			PlayerPrefs.SetInt("StateLevel",29);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//35
		if(control=="GamePlayState (35)")
		{

			PlayerPrefs.SetInt("StateLevel",35);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//33
		if(control=="GamePlayState (33)")
		{

			PlayerPrefs.SetInt("StateLevel",33);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//30
		if(control=="GamePlayState (30)")
		{

			PlayerPrefs.SetInt("StateLevel",30);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//31
		if(control=="GamePlayState (31)")
		{

			PlayerPrefs.SetInt("StateLevel",31);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//36
		if(control=="GamePlayState (36)")
		{

			PlayerPrefs.SetInt("StateLevel",36);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//26
		if(control=="GamePlayState (26)")
		{

			PlayerPrefs.SetInt("StateLevel",26);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		//37
		if(control=="GamePlayState (37)")
		{

			PlayerPrefs.SetInt("StateLevel",37);
			PlayerPrefs.Save();	
			ProcessStates();
		}

		#endregion
	}

	/// <summary>
	/// Pauses time through TransitionManager and does nothing else.
	/// </summary>
	void ShowInterstitialDelayed()
	{
		TransitionManager.TimePause();
	}

	/// <summary>
	/// Opens the bullet purchase panel with fresh coins and a hidden, reset CoinsPopup. It then
	/// pauses time. When reached from FireButton, this pause runs after SwitchScreen has restored
	/// the time scale, so the pause holds.
	/// </summary>
	public void PurchaseBulletPopup()
	{
		GameObject panel=TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Bullet);
		panel.GetComponent<CoinReload>().Reload();
		
		panel.transform.FindChild("CoinsPopup").GetComponent<FadeOut>().Reset();
		panel.transform.FindChild("CoinsPopup").gameObject.SetActive(false);
		
		TransitionManager.TimePause();
	}	

	/// <summary>
	/// Shows the Loading panel and gives it the scene stored in CurrentScene. If CurrentScene was
	/// never set, GetString returns an empty name.
	/// </summary>
	public void ProcessInterstitial()
	{
		TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Loading);
		// Callers set WaveLevel or StateLevel before this line, so the stored level is in place
		// when the Loading panel takes the scene name.
		TransitionManager.GetChild("Canvas",GameScreen.Loading).GetComponent<Loading>().sceneName=PlayerPrefs.GetString("CurrentScene");

	}

	/// <summary>
	/// Clears the current infinity round. It destroys every object tagged DuckGroup or Duck, resets
	/// the crow warning counter and each ActivityCrow, and then resets the DuckManager. Unity
	/// carries out Destroy at the end of the frame, so the destroyed objects still exist for the
	/// rest of this frame.
	/// </summary>
	public void ResetInfinity()
	{
		
		GameObject[] duckGroups=GameObject.FindGameObjectsWithTag("DuckGroup");			
		if(duckGroups.Length>0)
		{				
			for(int i=0;i<duckGroups.Length;i++)
			{
				Destroy(duckGroups[i]);	
			}
		}
		
		GameObject[] ducks=GameObject.FindGameObjectsWithTag("Duck");			
		if(ducks.Length>0)
		{				
			for(int i=0;i<ducks.Length;i++)
			{
				Destroy(ducks[i]);	
			}
		}
		
		// WarningCounter is static, so it is cleared once before the crows are reset one by one.
		ActivityCrow.WarningCounter=0;
		ActivityCrow[] crows=FindObjectsOfType<ActivityCrow>();
		if(crows.Length>0)
		{
			for(int i=0;i<crows.Length;i++)
			{
				crows[i].Reset();
			}
		}


		GameObject.Find("DuckManager").GetComponent<DuckManager>().Reset();	
	}

	/// <summary>
	/// Clearing runs before StartInfinity because the tagged objects are collected first. Anything
	/// StartInfinity creates is therefore not in those arrays and is not destroyed. The HUD and
	/// GamePlay state are set before time is released.
	/// </summary>
	public void ProcessStates()
	{
		ResetInfinity();
		GameObject.Find("GamePlay").GetComponent<GamePlay>().StartInfinity();
		TransitionManager.SetActive("Canvas",null,"Canvas",null,GameScreen.Hud);
		TransitionManager.CurrentScreen=GameScreen.GamePlay;
		TransitionManager.GamePlay();
		TransitionManager.TimeRelease();
	}

}
