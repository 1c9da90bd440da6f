/*
 * Runs the in-game HUD and the timed wave flow for one scene. Update watches the saved
 * CurrentScore while the current gun is locked and steps the saved WavePoints counter from 1 up to
 * 7. Each step switches which wave object is active and resets the countdown for that wave. OnGUI
 * draws the timer, score, ammo, controls and popups on every GUI pass, then computes the time left
 * and ends the game when it runs out. Pause and game-over state live in static flags that Start
 * clears on each scene load, and short popups are cleared later by methods called by name through
 * Invoke.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects a GunHanddle and an AudioSource on the same GameObject, and a child FPSCamera with its
/// own child Whistle that holds an AudioSource; the code looks all of these up at run time.
/// </summary>
public class GameGUI : MonoBehaviour
{
    public Texture2D cashBG;
    public Texture2D bulletBG;
    public Texture2D texCash;
    public Texture2D texScope;
    public Texture2D Pauselogo;
    public Texture2D timeBG;
    public Texture2D newavetexture;
    public Texture2D transparentBG;
    public Texture2D BG;
    public Texture2D pauseDB;
    public Texture2D whistle;
    public Texture2D GameOverDB;
    public GUIStyle texResume;
    public GUIStyle texRestart;
    public GUIStyle texMainMenu;
    public Texture2D texFire;
    public Texture2D texhint;
    public Texture2D warningTex;
    public Texture2D lakeFinishedPopup;
    public Texture2D noCoinnoCashTex;

    /// <summary>
    /// Set once the last score threshold is passed. From then on, OnGUI shows the finished popup
    /// and schedules GameOver.
    /// </summary>
    private bool isGameFinished = false;

    private bool isWarning = false;
    private bool istexFire = false;

    /// <summary>
    /// Starts true so the hint shows as soon as the scene loads, and is cleared three seconds after
    /// it is first drawn.
    /// </summary>
    private bool istexthint = true;

    /// <summary>
    /// Static, so it keeps its value across SceneManager.LoadScene; that is why Start clears it on
    /// every load.
    /// </summary>
    public static bool isGameOver = false;

    /// <summary>
    /// Raised by the first five wave advances to show the new-wave banner; the final advance does
    /// not raise it.
    /// </summary>
    private bool Isnext = false;

    public static bool isPause = false;

    /// <summary>
    /// Wave objects; during waves 2 to 6, Update leaves exactly one of these six active.
    /// </summary>
    public GameObject wavePoint1;
    public GameObject wavePoint2;
    public GameObject wavePoint3;
    public GameObject wavePoint4;
    public GameObject wavePoint5;
    public GameObject wavePoint6;

    //  Enemies.
    public GameObject[] enemyArrayWave4;
    public GameObject[] enemyArrayWave5;
    public GameObject[] enemyArrayWave6;


    void Awake()
    {
        rectFire = new Rect(Screen.width - Screen.height * 0.237f, Screen.height - Screen.height * 0.9f, Screen.height * 0.216f, Screen.height * 0.216f);

        // Update and OnGUI dereference this on every frame, so the GunHanddle must sit on the same
        // GameObject.
        gunHanddle = GetComponent<GunHanddle>();

        Handheld.StopActivityIndicator();
        // Zero point for wave 1's countdown; later waves measure from waveStartTime instead.
        startTime = Time.time;


        // Only these two exact stored values change the listener; any other value leaves its pause
        // state as it was.
        if (PlayerPrefs.GetString("Sound") == "enabled")
        {
            AudioListener.pause = false;
        }
        if (PlayerPrefs.GetString("Sound") == "muted")
        {
            AudioListener.pause = true;
        }

        print("Runned disabled script");
    }


    void Start()
    {
        loop = 0;
        // initial time values for stopping time
        isPause = false;
        // Cleared here too: a restart tapped at time-out sets it again in the same OnGUI pass.
        isGameOver = false;
        // Wave 1 gets 50 seconds; later waves take their length from Update.
        countDownSeconds = 50;
        // Resetting WavePoints and CurrentScore here is what makes Update's thresholds start over
        // after a restart or a return from the menu.
        PlayerPrefs.SetInt("WavePoints", 1);
        PlayerPrefs.SetInt("CurrentScore", 0);
        PlayerPrefs.Save();
        //whistle
        whistleButton = new GUIStyle();
        whistleButton.normal.background = whistle;

        fireButton = new GUIStyle();
        fireButton.normal.background = texFire;
        swapButton = new GUIStyle();
        swapButton.normal.background = texFire;

        //Logic for, more bullets
        purchaseBullets = new GUIStyle();
        // The paths are relative to a Resources folder; the hover and pressed states share the
        // "on" texture.
        purchaseBullets.normal.background = Resources.Load<Texture2D>("MainMenu/PurchaseButton_off");
        purchaseBullets.hover.background = Resources.Load<Texture2D>("MainMenu/PurchaseButton_on");
        purchaseBullets.active.background = Resources.Load<Texture2D>("MainMenu/PurchaseButton_on");

        coinBullets = new GUIStyle();
        coinBullets.normal.background = Resources.Load<Texture2D>("MainMenu/CoinButton_off");
        coinBullets.hover.background = Resources.Load<Texture2D>("MainMenu/CoinButton_on");
        coinBullets.active.background = Resources.Load<Texture2D>("MainMenu/CoinButton_on");
    }

    /// <summary>
    /// Waves only move forward while the current gun is locked. WavePoints is read from and written
    /// to PlayerPrefs; Start sets it back to wave 1 on each load of the scene.
    /// </summary>
    void Update()
    {
        if (!gunHanddle.CurrentGun.unlocked)
        {
            // The blocks run in order within a single Update, and each one re-reads WavePoints. A
            // score jump can therefore pass several waves in one frame: at a score of 40 on wave
            // 1, the >10 block moves to wave 2, then the >35 block moves to wave 3, which leaves a
            // 70-second countdown.
            if (PlayerPrefs.GetInt("CurrentScore") > 10 && PlayerPrefs.GetInt("WavePoints") == 1)
            {
                Isnext = true;
                waveStartTime = Time.time;
                // Clearing pausedTime keeps pauses from the previous wave out of the new
                // countdown.
                pausedTime = 0;
                countDownSeconds = 60;
                wavePoint1.SetActive(false);
                wavePoint2.SetActive(true);
                wavePoint3.SetActive(false);
                wavePoint4.SetActive(false);
                wavePoint5.SetActive(false);
                wavePoint6.SetActive(false);
                PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
                PlayerPrefs.Save();
            }

            if (PlayerPrefs.GetInt("CurrentScore") > 35 && PlayerPrefs.GetInt("WavePoints") == 2)
            {
                Isnext = true;
                waveStartTime = Time.time;
                pausedTime = 0;
                countDownSeconds = 70;
                wavePoint1.SetActive(false);
                wavePoint2.SetActive(false);
                wavePoint3.SetActive(true);
                wavePoint4.SetActive(false);
                wavePoint5.SetActive(false);
                wavePoint6.SetActive(false);
                PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
                PlayerPrefs.Save();
            }
            if (PlayerPrefs.GetInt("CurrentScore") > 70 && PlayerPrefs.GetInt("WavePoints") == 3)
            {
                Isnext = true;
                waveStartTime = Time.time;
                pausedTime = 0;
                countDownSeconds = 70;
                wavePoint1.SetActive(false);
                wavePoint2.SetActive(false);
                wavePoint3.SetActive(false);
                wavePoint4.SetActive(true);
                wavePoint5.SetActive(false);
                wavePoint6.SetActive(false);
                PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
                PlayerPrefs.Save();
            }

            if (PlayerPrefs.GetInt("CurrentScore") > 120 && PlayerPrefs.GetInt("WavePoints") == 4)
            {
                Isnext = true;
                waveStartTime = Time.time;
                pausedTime = 0;
                countDownSeconds = 80;
                wavePoint1.SetActive(false);
                wavePoint2.SetActive(false);
                wavePoint3.SetActive(false);
                wavePoint4.SetActive(false);
                wavePoint5.SetActive(true);
                wavePoint6.SetActive(false);
                PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
                PlayerPrefs.Save();
            }

            if (PlayerPrefs.GetInt("CurrentScore") > 180 && PlayerPrefs.GetInt("WavePoints") == 5)
            {
                Isnext = true;
                waveStartTime = Time.time;
                pausedTime = 0;
                countDownSeconds = 100;
                wavePoint1.SetActive(false);
                wavePoint2.SetActive(false);
                wavePoint3.SetActive(false);
                wavePoint4.SetActive(false);
                wavePoint5.SetActive(false);
                wavePoint6.SetActive(true);
                PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
                PlayerPrefs.Save();
            }

            // The final block shows no banner and turns wavePoint1 to wavePoint3 on together,
            // leaving wavePoint6 as it was. It moves WavePoints to 7, which no block matches, so
            // no further waves follow.
            if (PlayerPrefs.GetInt("CurrentScore") > 255 && PlayerPrefs.GetInt("WavePoints") == 6)
            {
                waveStartTime = Time.time;
                pausedTime = 0;
                countDownSeconds = 120;
                wavePoint1.SetActive(true);
                wavePoint2.SetActive(true);
                wavePoint3.SetActive(true);
                PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
                PlayerPrefs.Save();
                isGameFinished = true;
            }
        }

    }



    /// <summary>
    /// GUI
    /// </summary>
    void OnGUI()
    {
        // Invoke is scheduled again on every pass while the flag is set, so the earliest call
        // clears the banner about three seconds after it first appears.
        if (Isnext)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.1f, Screen.width * 0.2f, Screen.height * 0.15f), newavetexture);
            Invoke("disabletexture", 3);
        }
        // GUI.Button is evaluated first, so the button stays drawn and clickable while paused; the
        // !isPause test only stops a second press from moving pauseStart.
        if (GUI.Button(new Rect(Screen.width * 0.9f, 0, Screen.width * 0.09f, Screen.height * 0.12f), Pauselogo, guiSkin.customStyles[0]) && !isPause)
        {
            isPause = true;
            GetComponent<AudioSource>().Pause();
            pauseStart = Time.time;
        }

        if (istexthint == true)
        {
            if (!gunHanddle.CurrentGun.unlocked)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.35f, 0, Screen.width * 0.35f, Screen.height * 0.25f), texhint);
                Invoke("texthintdisabled", 3f);
            }
        }

        if (isWarning) // warning messge
        {
            // Screen.width and Screen.height cancel out, so the popup is always 376.5 by 93.5
            // pixels, whatever the screen size.
            GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.01f, Screen.width * (753f / Screen.width) * 0.5f, Screen.height * (187f / Screen.height) * 0.5f), warningTex);
        }

        GUI.skin = guiSkin;
        if (!gunHanddle.CurrentGun.unlocked)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.4f, 0, Screen.width * 0.2f, Screen.height * 0.11f), timeBG);
            // These values come from the timer code at the end of the previous OnGUI pass. With 65
            // seconds left, displayMinutes is 1 and displaySeconds is 5, which shows as 01:05.
            GUI.Label(new Rect(Screen.width * 0.49f, Screen.height * 0.01f, Screen.width * 0.12f, Screen.height * 0.1f), String.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), guiSkin.customStyles[2]);
        }

        GUI.DrawTexture(new Rect(Screen.width * 0.01f, 0, Screen.width * 0.15f, Screen.height * 0.1f), cashBG);
        GUI.Label(new Rect(Screen.width * 0.08f, Screen.height * 0.02f, Screen.width * 0.08f, Screen.height * 0.05f), PlayerPrefs.GetInt("CurrentScore").ToString(), guiSkin.customStyles[2]);
        if (gunHanddle.CurrentGun.unlocked)
        {
            GUI.DrawTexture(new Rect(Screen.width * 0.01f, 40, Screen.width * 0.15f, Screen.height * 0.1f), bulletBG);
            // This row uses fixed pixel offsets of 40 and 46 rather than screen fractions, so it
            // sits directly under the cash row only on some resolutions.
            GUI.Label(new Rect(Screen.width * 0.08f, 46, Screen.width * 0.08f, Screen.height * 0.05f), (gunHanddle.CurrentGun.AmmoIn).ToString() + "/" + (gunHanddle.CurrentGun.Clip).ToString(), guiSkin.customStyles[2]);
        }
        if (!isPause && !isGameOver) // control layout
        {
            // Both width and height use Screen.width, which makes the button square.
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, fireButton))
            {
                gunHanddle.Shoot();
                print("Fire Button");
            }
            // Unlike the pause button, this path does not pause the AudioSource, while Resume
            // still calls Play on it.
            if (Input.GetKey(KeyCode.Escape))
            {
                isPause = true;
                pauseStart = Time.time;
            }
            if (gunHanddle.CurrentGun.unlocked)
            {
                if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.5f, Screen.width * 0.12f, Screen.height * 0.18f), string.Empty, whistleButton))
                {
                    // The children are found by name on every press, and the isPlaying check stops
                    // a press from restarting a whistle that is already sounding.
                    if (!transform.FindChild("FPSCamera").transform.FindChild("Whistle").GetComponent<AudioSource>().isPlaying)
                        transform.FindChild("FPSCamera").transform.FindChild("Whistle").GetComponent<AudioSource>().Play();
                    print("Whistle Button");

                }
            }

            // This sits inside the control block, so the popup stops drawing once GameOver sets
            // isGameOver. Until then, a new Invoke is scheduled on every pass.
            if (isGameFinished == true)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.01f, Screen.width * (753f / Screen.width) * 0.5f, Screen.height * (187f / Screen.height) * 0.5f), lakeFinishedPopup);
                Invoke("GameOver", 3);
            }

            if (ranOutOfAmmo)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bulletPopBG);
                GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.0f, Screen.width * 0.2f, Screen.height * 0.15f), cashBG);
                GUI.Label(new Rect(Screen.width * 0.9f, Screen.height * 0.05f, Screen.width * 0.08f, Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash").ToString(), guiSkin.customStyles[2]);
                if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.5f, Screen.height * 0.2f), string.Empty, purchaseBullets))
                {
                }
                if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.7f, Screen.width * 0.5f, Screen.height * 0.2f), string.Empty, coinBullets))
                {
                    int coins = PlayerPrefs.GetInt("TotalCash");
                    // The test is strictly greater than, so exactly 500 is refused. With 600, the
                    // player is left with 100 and the clip gains 100.
                    if (coins > 500)
                    {
                        PlayerPrefs.SetInt("TotalCash", coins - 500);
                        PlayerPrefs.Save();

                        gunHanddle.CurrentGun.Clip += 100;
                        // Setting gunState to Idle and clearing ranOutOfAmmo closes the popup once
                        // the clip is refilled.
                        gunHanddle.CurrentGun.gunState = GunState.Idle;
                        ranOutOfAmmo = false;
                    }

                }
                // Swapping closes the popup and switches to gun index 0.
                if (GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, swapButton))
                {
                    ranOutOfAmmo = false;
                    gunHanddle.SwitchGun(0);
                }
            }

            if(noCoinnoCash)
            {
                // This popup uses the same layout as the warning message.
                GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.01f, Screen.width * (753f / Screen.width) * 0.5f, Screen.height * (187f / Screen.height) * 0.5f), noCoinnoCashTex);
            }
        }

        // Drawn after the HUD in the same pass, so the pause layout sits on top of it.
        if (isPause) // pause layout
        {
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), transparentBG);
            GUI.DrawTexture(new Rect(Screen.width * 0.38f, 0, Screen.width * 0.37f, Screen.height * 0.99f), pauseDB);

            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.23f, Screen.width * 0.3f, Screen.height * 0.24f), string.Empty, guiSkin.customStyles[7]))
            {
                print("resum");
                isPause = false;
                GetComponent<AudioSource>().Play();
                // Paused spans add up into pausedTime, so the countdown adds back all the time spent
                // in the pause menu during this wave.
                pausedTime = (Time.time - pauseStart) + pausedTime;
            }
            // Reloading runs Start again, which resets the static flags, the wave counter and the
            // score.
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.45f, Screen.width * 0.3f, Screen.height * 0.24f), string.Empty, guiSkin.customStyles[8]))
            {
                print("Restart");
                isPause = false;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);

            }
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.68f, Screen.width * 0.3f, Screen.height * 0.24f), string.Empty, guiSkin.customStyles[9]))
            {
                print("mainu");
                isPause = false;
                SceneManager.LoadScene("menu");
            }

        }
        // A restart or menu press clears the flag before loading, and Start clears it again on the
        // new load.
        if (isGameOver) // gameOver layout
        {
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), transparentBG);
            GUI.DrawTexture(new Rect(Screen.width * 0.38f, 0, Screen.width * 0.37f, Screen.height * 0.99f), GameOverDB);
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.24f), string.Empty, guiSkin.customStyles[8]))
            {
                isGameOver = false;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);

            }
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * 0.6f, Screen.width * 0.3f, Screen.height * 0.24f), string.Empty, guiSkin.customStyles[9]))
            {
                isGameOver = false;
                SceneManager.LoadScene("menu");

            }
        }

        // Wave 1 measures from startTime while the score is under 15, and later waves measure from
        // waveStartTime. In any other case guiTime keeps its last value, which freezes the
        // countdown.
        if (PlayerPrefs.GetInt("CurrentScore") < 15 && PlayerPrefs.GetInt("WavePoints") == 1) // timer logic
        {
            guiTime = Time.time - startTime;
        }
        else if (PlayerPrefs.GetInt("CurrentScore") > 10 && PlayerPrefs.GetInt("WavePoints") > 1)
        {
            guiTime = Time.time - waveStartTime;
        }
        // For example, on wave 2 with 60 seconds allowed, 12.3 seconds since waveStartTime and 5
        // seconds spent paused, restSeconds is 52.7, which rounds up to 53 and shows as 00:53.
        restSeconds = countDownSeconds - guiTime + pausedTime;
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
        // While paused, the display is not refreshed and a time-out cannot end the game.
        if (roundedRestSeconds > 0 && !isPause)
        {
            displaySeconds = roundedRestSeconds % 60;
            displayMinutes = (int)roundedRestSeconds / 60;
        }
        else if (roundedRestSeconds <= 0 && !isPause && !gunHanddle.CurrentGun.unlocked)
        {
            isGameOver = true;
            GetComponent<AudioSource>().Pause();
            displaySeconds = 0;
            displayMinutes = 0;
        }

        // TotalScore keeps the highest CurrentScore seen and is only ever raised here.
        if (PlayerPrefs.GetInt("TotalScore") < PlayerPrefs.GetInt("CurrentScore"))
        {
            PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("CurrentScore"));
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming this method or the one below breaks the delay
    /// without any compile error.
    /// </summary>
    void disabletexture()
    {
        Isnext = false;
    }

    void texthintdisabled()
    {
        istexthint = false;
    }

    /// <summary>
    /// Has the same effect as the time-out branch in OnGUI. It is called by name three seconds
    /// after the finished popup appears.
    /// </summary>
    public void GameOver()
    {
        isGameOver = true;
        GetComponent<AudioSource>().Pause();
        displaySeconds = 0;
        displayMinutes = 0;

    }

    /// <summary>
    /// Shows the warning popup for two seconds; HideWarning is called by name, so its name must
    /// stay in step with this string.
    /// </summary>
    public void ShowWarning()
    {
        isWarning = true;
        Invoke("HideWarning", 2f);
    }

    public void HideWarning()
    {
        isWarning = false;
    }

    /// <summary>
    /// Shows the popup for four seconds, then HideNoCoinNoCash clears it and switches to gun index
    /// 1.
    /// </summary>
    public void ShowNoCoinNoCash()
    {
        noCoinnoCash = true;
        Invoke("HideNoCoinNoCash", 4f);
    }

    public void HideNoCoinNoCash()
    {
        noCoinnoCash = false;
        gunHanddle.SwitchGun(1);
    }

    #region Variables

    private int loop;

    /// <summary>
    /// Length in seconds of the current wave: 50 for wave 1, then 60, 70, 70, 80 and 100, and 120
    /// after the final threshold.
    /// </summary>
    private float countDownSeconds;
    private int displayMinutes;
    /// <summary>
    /// Kept as a float, which the {1:00} format still prints as two digits.
    /// </summary>
    private float displaySeconds;

    private float guiTime;
    private float startTime;

    private float restSeconds;
    /// <summary>
    /// Holds the whole number returned by Mathf.CeilToInt, stored as a float.
    /// </summary>
    private float roundedRestSeconds;
    private float roundedRestSecond;

    /// <summary>
    /// Set by Update on each wave advance; the countdown for every wave after the first measures
    /// from here.
    /// </summary>
    private float waveStartTime;

    private float pauseStart;
    /// <summary>
    /// The sum of all paused spans in the current wave, which the countdown adds back; Update sets
    /// it to zero on each advance.
    /// </summary>
    private float pausedTime;

    public Texture2D bulletPopBG;
    public Texture2D purchaseBulletsTex;
    public Texture2D coinBulletsTex;
    private GUIStyle purchaseBullets;
    private GUIStyle coinBullets;

    private Rect rectFire;
    public GUISkin guiSkin;

    private GunHanddle gunHanddle;

    private GUIStyle whistleButton;
    private GUIStyle fireButton;
    private GUIStyle swapButton;

    private bool noCoinnoCash = false;

    /// <summary>
    /// While true, OnGUI draws the refill popup over the controls; a coin refill or a gun swap
    /// clears it.
    /// </summary>
    public bool ranOutOfAmmo = false;

    #endregion
}
