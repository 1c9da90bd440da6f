/*
 * Runs one level in one of two modes chosen by waveMode: a wave mode that advances through six
 * numbered waves, and an infinity mode sized by the saved StateLevel. Start clears shared counters
 * and then starts either the wave stored under WaveLevel or the infinity setup. After that, Update
 * counts down elapsed on each frame while TransitionManager.Started is true, refreshes the HUD and
 * checks score thresholds. Progress is kept in PlayerPrefs: CurrentScore, WavePoints (the active
 * wave) and LastLevelUnlocked are read and written across frames. Running out of time calls Fail,
 * and the Finished flag brings up the game-over or completed panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public Image gameCompletedText;
    public Text coins;
    public Text score;
    public Text bullets;
    public Text time;

    /// <summary>
    /// One scene object per wave. Each StartWaveN and each Update threshold block activates the
    /// object for the wave being entered and deactivates the others.
    /// </summary>
    public GameObject wavePoint1;
    public GameObject wavePoint2;
    public GameObject wavePoint3;
    public GameObject wavePoint4;
    public GameObject wavePoint5;
    public GameObject wavePoint6;

    public GunHanddle gunHandle;


    public bool waveMode;
    public int changePositionAfterKill;


    public GameObject gun2Bullet;
    public GameObject gun2PowerBullet;

    public GoogleAnalyticsV3 analytics;

    public GameObject gun1Cover;
    public GameObject gun2Cover;

    public Text passedText;
    public Text failedText;

    /// <summary>
    /// Seconds left on the countdown. Awake replaces this starting value with 65 in wave mode or
    /// 150 otherwise.
    /// </summary>
    private float elapsed = 55;
    private bool executeOnce = true;
    /// <summary>
    /// True until the first Update with weapon 1 selected, so the bullet load, the refill and the
    /// empty-ammo check run once per scene.
    /// </summary>
    private bool initialized = true;

    /// <summary>
    /// A negative value shortens the countdown; Update calls Fail once it reaches zero.
    /// </summary>
    public void IncrementElapsedTimeBy(float value)
    {
        elapsed += value;
    }

    void Awake()
    {
        // Start can override this again with the chosen wave's time or the infinity time.
        elapsed = waveMode ? 65 : 150;
    }

    void Start()
    {
        TransitionManager.CurrentScreen = GameScreen.GamePlay;

        // These counters are static and outlive scene loads, so they are zeroed before each new
        // level.
        Bird.WarningCounter = 0;
        ActivityCrow.WarningCounter = 0;
        Activity.OtherBirdsKilled = 0;
        InfinityDuck.WarningCounter = 0;

        Variable.Reset();

        SimpleGoogleAdmobScript.Instance.HideBanner();
        SimpleGoogleAdmobScript.Instance.LoadInterstitial();

        if (waveMode)
        {
            // A WaveLevel outside 1 to 6 starts no wave, which leaves WavePoints and CurrentScore
            // at their saved values.
            int wave = PlayerPrefs.GetInt("WaveLevel");
            if (wave == 1) StartWave1();
            else if (wave == 2) StartWave2();
            else if (wave == 3) StartWave3();
            else if (wave == 4) StartWave4();
            else if (wave == 5) StartWave5();
            else if (wave == 6) StartWave6();

            // Resets the pass label to the first wave's text whichever wave started; the threshold
            // blocks in Update overwrite it later.
            passedText.text = "GEORGIA";
        }
        else
        {
            StartInfinity();
        }

        TransitionManager.GamePlay();

        // Sends the mode name as the analytics screen name.
        analytics.LogScreen(waveMode ? "Wave Mode" : "Infinity Mode");
    }

    public void PurchaseBulletPopup()
    {
        // Shows the bullet purchase panel and refreshes its coin display, then pauses time so play
        // stops behind the menu.
        TransitionManager.SetActive("Canvas", null, "Canvas", null, GameScreen.Bullet).GetComponent<CoinReload>().Reload();

        TransitionManager.TimePause();

        TransitionManager.Menu();
    }

    void Update()
    {
        if (TransitionManager.Started)
        {
            // Time.deltaTime follows Time.timeScale, so the countdown stands still whenever the
            // time scale is zero.
            elapsed -= Time.deltaTime;

            // Shows minutes and seconds. For example, 125.7 seconds gives (int)(125.7 / 60) = 2
            // and (int)(125.7 % 60) = 5, displayed as "02 : 05".
            time.text = ((int)(elapsed / 60)).ToString("00") + " : " + ((int)(elapsed % 60)).ToString("00");

            if (waveMode)
            {
                // Wave mode writes CurrentScore into the coins field, infinity mode into the score
                // field.
                coins.text = PlayerPrefs.GetInt("CurrentScore").ToString();
            }
            else
            {
                score.text = PlayerPrefs.GetInt("CurrentScore").ToString();
            }

            // Weapon 1 gets a bullet counter and can run out of ammo; weapon 0 hides the counter.
            if (PlayerPrefs.GetInt("CurrentWeapon") == 1)
            {
                if (initialized)
                {
                    Variable.LoadBullets();

                    // The AmmoClip key is written by InAppPurchase. Its presence refills gun index
                    // 1 to AmmoIn 5 and Clip 95, which totals the 100 the purchase stores. The key
                    // is then deleted and the bullets saved, so the refill happens only once.
                    if (PlayerPrefs.HasKey("AmmoClip"))
                    {
                        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].Clip = 95;
                        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].AmmoIn = 5;

                        PlayerPrefs.DeleteKey("AmmoClip");
                        Variable.SaveBullets();
                    }

                    // If both counts are zero at level start, the purchase popup opens at once.
                    if (GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].Clip <= 0 && GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Guns[1].AmmoIn <= 0)
                    {
                        PurchaseBulletPopup();
                    }

                    initialized = false;
                }

                gun2Cover.SetActive(true);
                bullets.transform.parent.gameObject.SetActive(true);
                // Reads the gun currently held rather than Guns[1].
                bullets.text = gunHandle.CurrentGun.AmmoIn.ToString() + " / " + gunHandle.CurrentGun.Clip.ToString();
            }
            else if (PlayerPrefs.GetInt("CurrentWeapon") == 0)
            {
                gun1Cover.SetActive(true);
                bullets.transform.parent.gameObject.SetActive(false);
            }

            if (elapsed <= 0)
            {
                // Clamping keeps the display from going negative.
                elapsed = 0;

                Fail();
            }

            // Each wave block needs two things: CurrentScore above its threshold and WavePoints
            // equal to its wave. Incrementing WavePoints at the end of a block stops it from
            // firing again. The next block can fire in the same frame only if the score already
            // passes its higher threshold. For example, StartWave2 seeds 45 with WavePoints 2, so
            // wave 2 completes once the score exceeds 115.
            if (waveMode)
            {
                if (PlayerPrefs.GetInt("CurrentScore") > 40 && PlayerPrefs.GetInt("WavePoints") == 1)
                {
                    // Hides the HUD and shows the completion message with the finished wave's
                    // text.
                    TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(false);

                    passedText.text = "GEORGIA";
                    TransitionManager.GetChild("Canvas", "WaveCompletedMessage").SetActive(true);
                    TransitionManager.Menu();
                    // The pause is deferred so the message shows first, and PauseTime pauses only
                    // if Started has become false by then.
                    Invoke("PauseTime", 1);

                    // Sets the next wave's time, the same 75 seconds StartWave2 uses.
                    elapsed = 75;
                    wavePoint1.SetActive(false);

                    // Unity keeps children under an inactive parent hidden, so these children
                    // appear only when wavePoint1 is enabled again.
                    TransitionManager.SetActiveChildren(wavePoint1, true);

                    wavePoint2.SetActive(true);
                    wavePoint3.SetActive(false);
                    wavePoint4.SetActive(false);
                    wavePoint5.SetActive(false);
                    wavePoint6.SetActive(false);


                    PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);

                    // LastLevelUnlocked moves up only from the value one below. Replaying an
                    // earlier wave therefore never lowers it, and it never skips a step.
                    if (PlayerPrefs.GetInt("LastLevelUnlocked") == 0) PlayerPrefs.SetInt("LastLevelUnlocked", 1);

                    PlayerPrefs.Save();
                }

                if (PlayerPrefs.GetInt("CurrentScore") > 115 && PlayerPrefs.GetInt("WavePoints") == 2)
                {
                    TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(false);

                    passedText.text = "ILLINOIS";
                    TransitionManager.GetChild("Canvas", "WaveCompletedMessage").SetActive(true);
                    TransitionManager.Menu();
                    Invoke("PauseTime", 0.5f);

                    elapsed = 85;
                    wavePoint1.SetActive(false);
                    wavePoint2.SetActive(false);
                    wavePoint3.SetActive(true);
                    wavePoint4.SetActive(false);
                    wavePoint5.SetActive(false);
                    wavePoint6.SetActive(false);

                    PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);

                    // Same pattern as wave 1: unlocks level 2 only when the saved value is 1.
                    if (PlayerPrefs.GetInt("LastLevelUnlocked") == 1) PlayerPrefs.SetInt("LastLevelUnlocked", 2);

                    PlayerPrefs.Save();
                }

                if (PlayerPrefs.GetInt("CurrentScore") > 220 && PlayerPrefs.GetInt("WavePoints") == 3)
                {
                    TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(false);

                    passedText.text = "INDIANA";
                    TransitionManager.GetChild("Canvas", "WaveCompletedMessage").SetActive(true);
                    TransitionManager.Menu();
                    Invoke("PauseTime", 0.5f);

                    elapsed = 85;
                    wavePoint1.SetActive(false);
                    wavePoint2.SetActive(false);
                    wavePoint3.SetActive(false);
                    wavePoint4.SetActive(true);
                    wavePoint5.SetActive(false);
                    wavePoint6.SetActive(false);

                    PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);

                    if (PlayerPrefs.GetInt("LastLevelUnlocked") == 2) PlayerPrefs.SetInt("LastLevelUnlocked", 3);

                    PlayerPrefs.Save();
                }

                if (PlayerPrefs.GetInt("CurrentScore") > 370 && PlayerPrefs.GetInt("WavePoints") == 4)
                {
                    TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(false);

                    passedText.text = "IOWA";
                    TransitionManager.GetChild("Canvas", "WaveCompletedMessage").SetActive(true);
                    TransitionManager.Menu();
                    Invoke("PauseTime", 0.5f);

                    elapsed = 95;
                    wavePoint1.SetActive(false);
                    wavePoint2.SetActive(false);
                    wavePoint3.SetActive(false);
                    wavePoint4.SetActive(false);
                    wavePoint5.SetActive(true);
                    wavePoint6.SetActive(false);

                    PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);

                    if (PlayerPrefs.GetInt("LastLevelUnlocked") == 3) PlayerPrefs.SetInt("LastLevelUnlocked", 4);

                    PlayerPrefs.Save();
                }

                // Wave 5 completion hands over to wavePoint6 with 115 seconds, matching
                // StartWave6.
                if (PlayerPrefs.GetInt("CurrentScore") > 550 && PlayerPrefs.GetInt("WavePoints") == 5)
                {
                    TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(false);

                    passedText.text = "KENSAS";
                    TransitionManager.GetChild("Canvas", "WaveCompletedMessage").SetActive(true);
                    TransitionManager.Menu();
                    Invoke("PauseTime", 0.5f);

                    elapsed = 115;
                    wavePoint1.SetActive(false);
                    wavePoint2.SetActive(false);
                    wavePoint3.SetActive(false);
                    wavePoint4.SetActive(false);
                    wavePoint5.SetActive(false);
                    wavePoint6.SetActive(true);

                    PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);

                    if (PlayerPrefs.GetInt("LastLevelUnlocked") == 4) PlayerPrefs.SetInt("LastLevelUnlocked", 5);

                    PlayerPrefs.Save();
                }

                // Completing wave 6 unlocks level 6. When ChampionshipUnlocked is absent, it also
                // sets GameOverStatus to 1 so the Finished branch picks the completed panel, and
                // it sets the flag so that step runs once.
                if (PlayerPrefs.GetInt("CurrentScore") > 775 && PlayerPrefs.GetInt("WavePoints") == 6)
                {
                    PlayerPrefs.SetInt("LastLevelUnlocked", 6);

                    PlayerPrefs.Save();


                    if (!PlayerPrefs.HasKey("ChampionshipUnlocked"))
                    {
                        PlayerPrefs.SetInt("GameOverStatus", 1);

                        PlayerPrefs.Save();

                        PlayerPrefs.SetInt("ChampionshipUnlocked", 1);
                        PlayerPrefs.Save();
                    }

                    elapsed = 135;
                    wavePoint1.SetActive(true);
                    wavePoint2.SetActive(true);
                    wavePoint3.SetActive(true);

                    // WavePoints becomes 7, which no threshold block matches, so this block fires
                    // a single time.
                    PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);

                    
                    PlayerPrefs.Save();


                    TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(false);
                    TransitionManager.GetChild("Canvas", "LevelCompletedMessage").SetActive(true);
                }
            }
        }
        if (TransitionManager.Finished)
        {
            // GameOverStatus 0 selects the game-over panel; any other value selects the completed
            // panel.
            TransitionManager.SetActive("Canvas", null, "Canvas", null, PlayerPrefs.GetInt("GameOverStatus") == 0 ? GameScreen.GameOver : GameScreen.Completed);

            TransitionManager.Menu();

            if (waveMode)
            {
                // Resets the mode's fade-out messages so they can play again on the next screen.
                TransitionManager.GetChild("Canvas", "WaveCompletedMessage").GetComponent<FadeOut>().Reset();
                TransitionManager.GetChild("Canvas", "WaveFailedMessage").GetComponent<FadeOut>().Reset();
                TransitionManager.GetChild("Canvas", "LevelCompletedMessage").GetComponent<FadeOut>().Reset();
            }
            else
            {
                TransitionManager.GetChild("Canvas", "WaveFailedMessage").GetComponent<FadeOut>().Reset();
                TransitionManager.GetChild("Canvas", "DucksApproachingMessage").GetComponent<FadeOut>().Reset();
                TransitionManager.GetChild("Canvas", "WarningInfo").GetComponent<FadeOut>().Reset();

                print("Running");
            }
        }
    }

    public void Pass()
    {
        // Saved before TransitionManager.GameOver so that later reads of GameOverStatus, such as
        // the Finished branch, see the win.
        PlayerPrefs.SetInt("GameOverStatus", 1);
        PlayerPrefs.Save();

        TransitionManager.GameOver();
    }

    public void Fail()
    {
        if (waveMode)
        {
            TransitionManager.GetChild("Canvas", GameScreen.Hud).SetActive(false);

            // Labels the failure with the active wave's text. WavePoints values outside 1 to 6
            // leave failedText unchanged.
            if (PlayerPrefs.GetInt("WavePoints") == 1) failedText.text = "GEORGIA";
            else if (PlayerPrefs.GetInt("WavePoints") == 2) failedText.text = "ILLINOIS";
            else if (PlayerPrefs.GetInt("WavePoints") == 3) failedText.text = "INDIANA";
            else if (PlayerPrefs.GetInt("WavePoints") == 4) failedText.text = "IOWA";
            else if (PlayerPrefs.GetInt("WavePoints") == 5) failedText.text = "KENSAS";
            else if (PlayerPrefs.GetInt("WavePoints") == 6) failedText.text = "KENTUCKY";
        }

        TransitionManager.GetChild("Canvas", "HudPanel").SetActive(false);

        TransitionManager.GetChild("Canvas", "WaveFailedMessage").SetActive(true);
    }

    void OnApplicationQuit()
    {
        // Writes the ammo counts on quit so the next session's LoadBullets finds them.
        Variable.SaveBullets();
    }

    void PauseTime()
    {
        if (!TransitionManager.Started) TransitionManager.TimePause();
    }

    /// <summary>
    /// Each StartWaveN sets WavePoints to its wave and gives the same time the Update block grants
    /// on reaching that wave. It activates only its own point object and moves the player to
    /// position N − 1. CurrentScore is seeded just above the previous wave's threshold: 45 &gt; 40,
    /// 120 &gt; 115, 225 &gt; 220, 375 &gt; 370 and 555 &gt; 550. Wave 1 starts at 0.
    /// </summary>
    public void StartWave1()
    {
        PlayerPrefs.SetInt("WavePoints", 1);

        PlayerPrefs.SetInt("CurrentScore", 0);
        PlayerPrefs.Save();

        elapsed = 65;

        wavePoint1.SetActive(true);
        TransitionManager.SetActiveChildren(wavePoint1, true);
        wavePoint2.SetActive(false);
        wavePoint3.SetActive(false);
        wavePoint4.SetActive(false);
        wavePoint5.SetActive(false);
        wavePoint6.SetActive(false);

        GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(0);

        passedText.text = "GEORGIA";
    }

    public void StartWave2()
    {
        PlayerPrefs.SetInt("WavePoints", 2);

        PlayerPrefs.SetInt("CurrentScore", 45);
        PlayerPrefs.Save();

        elapsed = 75;

        wavePoint1.SetActive(false);
        wavePoint2.SetActive(true);
        TransitionManager.SetActiveChildren(wavePoint2, true);
        wavePoint3.SetActive(false);
        wavePoint4.SetActive(false);
        wavePoint5.SetActive(false);
        wavePoint6.SetActive(false);

        GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(1);
    }

    public void StartWave3()
    {
        PlayerPrefs.SetInt("WavePoints", 3);

        PlayerPrefs.SetInt("CurrentScore", 120);
        PlayerPrefs.Save();

        elapsed = 85;

        wavePoint1.SetActive(false);
        wavePoint2.SetActive(false);
        wavePoint3.SetActive(true);
        TransitionManager.SetActiveChildren(wavePoint3, true);
        wavePoint4.SetActive(false);
        wavePoint5.SetActive(false);
        wavePoint6.SetActive(false);

        GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(2);
    }

    public void StartWave4()
    {
        PlayerPrefs.SetInt("WavePoints", 4);

        PlayerPrefs.SetInt("CurrentScore", 225);
        PlayerPrefs.Save();

        elapsed = 85;

        wavePoint1.SetActive(false);
        wavePoint2.SetActive(false);
        wavePoint3.SetActive(false);
        wavePoint4.SetActive(true);
        TransitionManager.SetActiveChildren(wavePoint4, true);
        wavePoint5.SetActive(false);
        wavePoint6.SetActive(false);

        GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(3);
    }

    public void StartWave5()
    {
        PlayerPrefs.SetInt("WavePoints", 5);

        PlayerPrefs.SetInt("CurrentScore", 375);
        PlayerPrefs.Save();

        elapsed = 95;

        wavePoint1.SetActive(false);
        wavePoint2.SetActive(false);
        wavePoint3.SetActive(false);
        wavePoint4.SetActive(false);
        wavePoint5.SetActive(true);
        TransitionManager.SetActiveChildren(wavePoint5, true);
        wavePoint6.SetActive(false);

        GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(4);
    }

    public void StartWave6()
    {
        PlayerPrefs.SetInt("WavePoints", 6);

        PlayerPrefs.SetInt("CurrentScore", 555);
        PlayerPrefs.Save();

        elapsed = 115;

        wavePoint1.SetActive(false);
        wavePoint2.SetActive(false);
        wavePoint3.SetActive(false);
        wavePoint4.SetActive(false);
        wavePoint5.SetActive(false);
        wavePoint6.SetActive(true);
        TransitionManager.SetActiveChildren(wavePoint6, true);

        GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(5);
    }

    /// <summary>
    /// In wave mode, returns true when Variable.WaveKilled equals the wave's target: 2, 4, 6, 9, 11
    /// or 14 for waves 1 to 6. The test is equality, so it holds only at exactly that count.
    /// Infinity mode asks the current duck group's DuckBehaviour instead.
    /// </summary>
    public bool IsLastDuck()
    {
        if (waveMode)
        {
            int point = PlayerPrefs.GetInt("WavePoints");

            if (point == 1)
            {
                if (Variable.WaveKilled == 2)
                {
                    return true;
                }
            }
            else if (point == 2)
            {
                if (Variable.WaveKilled == 4)
                {
                    return true;
                }
            }
            else if (point == 3)
            {
                if (Variable.WaveKilled == 6)
                {
                    return true;
                }
            }
            else if (point == 4)
            {
                if (Variable.WaveKilled == 9)
                {
                    return true;
                }
            }
            else if (point == 5)
            {
                if (Variable.WaveKilled == 11)
                {
                    return true;
                }
            }
            else if (point == 6)
            {
                if (Variable.WaveKilled == 14)
                {
                    return true;
                }
            }
        }
        else
        {
            if (GameObject.Find("DuckManager").GetComponent<DuckManager>().CurrentDuckGroup.GetComponent<DuckBehaviour>().IsLastDuck())
            {
                return true;
            }
        }

        return false;
    }

    public void StartInfinity()
    {
        PlayerPrefs.SetInt("CurrentScore", 0);
        PlayerPrefs.Save();

        elapsed = 150;

        // StateLevel 1 to 4 maps to positions 0 to 3. Higher levels pick a random position,
        // because the int overload of Random.Range excludes the upper bound 4.
        int state = PlayerPrefs.GetInt("StateLevel");

        GameObject.FindWithTag("Player").GetComponent<Player>().NextPosition(state <= 4 ? (state - 1) : Random.Range(0, 4));

        // The kill limit grows by ten per level, so StateLevel 3 allows 30 kills.
        Variable.KillLimit = state * 10;
    }

    public void ShowWaveSelectionPanel()
    {
    }


    /// <summary>
    /// Each ResetWaveN calls Reset on the WavePoint component of its own wave object.
    /// </summary>
    public void ResetWave1()
    {
        wavePoint1.GetComponent<WavePoint>().Reset();
    }

    public void ResetWave2()
    {
        wavePoint2.GetComponent<WavePoint>().Reset();
    }

    public void ResetWave3()
    {
        wavePoint3.GetComponent<WavePoint>().Reset();
    }

    public void ResetWave4()
    {
        wavePoint4.GetComponent<WavePoint>().Reset();
    }

    public void ResetWave5()
    {
        wavePoint5.GetComponent<WavePoint>().Reset();
    }

    public void ResetWave6()
    {
        wavePoint6.GetComponent<WavePoint>().Reset();
    }
}
