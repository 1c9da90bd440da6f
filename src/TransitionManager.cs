/*
 * Runs navigation for a UI built from named child objects under named parent objects, kept as one
 * instance that survives scene loads. A screen is shown by hiding a parent's children and
 * activating one child by name, and the static CurrentScreen records which one is shown. The
 * ScreenInfo table gives each screen's parents and its back target. On first start it can show a
 * splash child and later load a scene, switch screen or enable an object. Escape arms a back
 * request that Update retries until the click sound is idle. Static helpers also track game state
 * and the time scale.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// One screen entry: name is the child under parentName, to is the back target under toParentName,
/// and each exceptions list names children left untouched when that parent is hidden.
/// </summary>
[System.Serializable]
public class ScreenInfo
{
    public string name;
    public string parentName;
    public string[] parentExceptions;        
    public string to;
    public string toParentName;
    public string[] toParentExceptions;    
}

[RequireComponent(typeof(AudioSource))]
public class TransitionManager : MonoBehaviour {

    /// <summary>
    /// Set by the first Awake; the static SetActive overloads read the screen table through it, so
    /// they need that Awake to have run.
    /// </summary>
    public static TransitionManager Instance;
    [Header("Screen Transition Info")]
    public List<ScreenInfo> screenList;
    public string currentScreen;
    /// <summary>
    /// Shared current screen name, seeded from currentScreen in Awake and afterwards changed only
    /// by the SetActive overloads.
    /// </summary>
    public static string CurrentScreen;
    public bool handleBack = false;
    public AudioClip clickAudio;
    /// <summary>
    /// Pending back request, cleared only when a back switch goes through.
    /// </summary>
    bool pressed;

    [Header("Splash Info")]
    public bool isSplash = true;
    public string splashParent;
    public string splashName;
    public bool triggerIsScene = false;
    public string trigger;
    public float lifeTime = 4f;
    public GameObject triggerObject;

    public bool useDeactivator;
    public GameObject[] otherObjects;

    public static bool SplashShown = false;

    public static bool Started = false;
    public static bool Finished = false;

    static string info = "Info";

    void Awake()
    {
        // A later copy destroys itself, so the first instance stays the only one.
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        Instance = this;

        // With playOnAwake off, the click clip plays only from back handling.
        GetComponent<AudioSource>().clip = clickAudio;
        GetComponent<AudioSource>().playOnAwake = false;

        CurrentScreen = currentScreen;
        // The screen never dims during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {
        // SplashShown is static and set by LifeTime, so once the splash has ended, later starts
        // skip it.
        if(isSplash && !SplashShown)
        {
            if (useDeactivator)
            {
                if (otherObjects.Length > 0)
                {
                    for (int i = 0; i < otherObjects.Length; i++)
                    {
                        otherObjects[i].SetActive(false);
                    }
                }
            }

            // Every splash-parent child is hidden with no exceptions before the splash child is
            // shown; if no child has splashName, GetChild returns null and the next call throws.
            HideAllChildren(splashParent, null);            
            GetChild(splashParent, splashName).SetActive(true);
            // Invoke counts scaled time, so a timeScale of 0 holds the splash.
            Invoke("LifeTime", lifeTime);
        }

        print("Market Start() Called:");
    }


    void Update()
    {
        // Escape, which the Android back key also sends, arms a request only when handleBack is
        // on, none is pending, Transition.ButtonPressed is false and the screen is not Loading,
        // GamePlay or Hud.
        if (Input.GetKeyDown(KeyCode.Escape) && !Transition.ButtonPressed)
        {
            if (handleBack && !pressed)
            {
                if (CurrentScreen != GameScreen.Loading && CurrentScreen != GameScreen.GamePlay && CurrentScreen != GameScreen.Hud)
                {
                    pressed = true;
                }
            }
        }

        // While the click sound plays the switch is refused and pressed stays set, so this retries
        // every frame; if no entry matches CurrentScreen, pressed is never cleared.
        if(pressed)
        {
            HandleAndroidBackButton(true);
        }
    }

    void LifeTime()
    {
        // The trigger only picks the branch: a scene is loaded by that name, or else the
        // CurrentScreen entry is shown by its own name under its toParentName; triggerObject is
        // used only when trigger is empty.
        if (triggerIsScene && trigger != null && trigger != string.Empty && trigger.Length > 0)
        {
            SceneManager.LoadScene(trigger);
        }
        else if (!triggerIsScene && trigger != null && trigger != string.Empty && trigger.Length > 0)
        {
            ScreenInfo info = GetCurrentScreen();
            SetActive(info.parentName, info.parentExceptions, info.toParentName, info.toParentExceptions, info.name);
        }
        else if (triggerObject)
            triggerObject.SetActive(true);
        else
            Debug.LogError("No Trigger Object/Trigger has been assigned in the inspector.");

        // Set even when nothing was assigned, so the splash is not repeated.
        SplashShown = true;
    }

    public static T Get<T>(string name)
    {
        // GameObject.Find returns active objects only.
        GameObject gameObject = GameObject.Find(name);
        Component component = gameObject.GetComponent(typeof(T));
        return (T)System.Convert.ChangeType(component, typeof(T));
    }

    public static void HideAllChildren(string parentName, string[] exceptions)
    {
        // GameObject.Find matches active objects only, so the parent must be active; it is
        // searched again for each child. Exception names must match exactly, and a null or empty
        // list hides every child.
        int childCount = GameObject.Find(parentName).transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = GameObject.Find(parentName).transform.GetChild(i);

            if (exceptions != null && exceptions.Length > 0)
            {
                bool isException = false;
                for(int j = 0; j < exceptions.Length; j++)
                {
                    if (child.name == exceptions[j])
                    {
                        isException = true;
                        break;
                    }
                }

                if (!isException)
                {
                    child.gameObject.SetActive(false);
                }
            }
            else
                child.gameObject.SetActive(false);     
        }
    }

    /// <summary>
    /// Searches direct children only and returns the first name match; otherwise it logs and
    /// returns null.
    /// </summary>
    public static GameObject GetChild(string parentName, string childName)
    {
        int childCount = GameObject.Find(parentName).transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = GameObject.Find(parentName).transform.GetChild(i);
            if (childName == child.name)
                return child.gameObject;            
        }
        Debug.LogError("Invalid name for parent or child.");
        return null;
    }

    /// <summary>
    /// Sets every direct child to the given state, by parent name here and by reference in the
    /// overload below.
    /// </summary>
    public static void SetActiveChildren(string parentName, bool active)
    {
        int childCount = GameObject.Find(parentName).transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = GameObject.Find(parentName).transform.GetChild(i);
            child.gameObject.SetActive(active); 
        }
    }
    public static void SetActiveChildren(GameObject parent, bool active)
    {
        int childCount = parent.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = parent.transform.GetChild(i);
            child.gameObject.SetActive(active);
        }
    }


    public ScreenInfo GetCurrentScreen()
    {
        // Linear scan for the first entry named CurrentScreen, null when none matches; GetScreen
        // below does the same for any name.
        if (screenList.Count > 0)
        {
            for (int i = 0; i < screenList.Count; i++)
            {
                ScreenInfo info = screenList[i];
                if (info.name == CurrentScreen)
                    return info;
            }
        }
        return null;
    }

    public ScreenInfo GetScreen(string name)
    {
        if (screenList.Count > 0)
        {
            for (int i = 0; i < screenList.Count; i++)
            {
                ScreenInfo info = screenList[i];
                if (info.name == name)
                    return info;
            }
        }
        return null;
    }

    public static GameObject SetActive(int index)
    {
        ScreenInfo info = Instance.screenList[index];

        // The target is shown after its siblings are hidden, so it ends active even if it is
        // listed as an exception.
        HideAllChildren(info.parentName, info.parentExceptions);

        GameObject child = GetChild(info.parentName, info.name);
        child.SetActive(true);

        CurrentScreen = info.name;

        return child;
    }

    public static GameObject SetActive(string name)
    {
        // An unknown name makes GetScreen return null and IndexOf give -1, and the list indexer
        // then throws ArgumentOutOfRangeException.
        return SetActive(Instance.screenList.IndexOf(Instance.GetScreen(name)));
    }

    public static GameObject SetActive(string fromParentName, string[] fromParentExceptions, string toParentName, string[] toParentExceptions, string childName)
    {
        // Both parents are hidden before the child is shown, so the child ends visible even when
        // the two parents are the same.
        HideAllChildren(fromParentName, fromParentExceptions);
        HideAllChildren(toParentName, toParentExceptions);

        GameObject child = GetChild(toParentName, childName);        
        child.SetActive(true);

        CurrentScreen = childName;

        return child;
    }



    /// <summary>
    /// Follows the first entry named CurrentScreen to its to child; while the click is still
    /// playing it leaves pressed set, so the press waits for the sound to end.
    /// </summary>
    public void HandleAndroidBackButton(bool playSound)
    {
        if (screenList.Count > 0)
        {
            for (int i = 0; i < screenList.Count; i++)
            {
                if (CurrentScreen == screenList[i].name)
                {
                    if (!Instance.GetComponent<AudioSource>().isPlaying)
                    {
                        SetActive(screenList[i].parentName, screenList[i].parentExceptions, screenList[i].toParentName, screenList[i].toParentExceptions, screenList[i].to);

                        if (playSound)
                            Instance.GetComponent<AudioSource>().Play();
                        pressed = false;
                    }
                    else
                        pressed = true;
                    break;
                }
            }
        }
    }

    

    public static string GetSavePath(string filename)
    {
        // Resolves a folder one level above the app's data. On iOS, for a dataPath of
        // /x/y/App.app/Data, dropping five characters gives /x/y/App.app, cutting at the last
        // slash gives /x/y, and the result is /x/y/Documents/filename.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            string iosPath = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            iosPath = iosPath.Substring(0, iosPath.LastIndexOf('/'));
            return Path.Combine(Path.Combine(iosPath, "Documents"), filename);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // The file goes in the parent of persistentDataPath.
            string androidPath = Application.persistentDataPath;
            androidPath = androidPath.Substring(0, androidPath.LastIndexOf('/'));
            return Path.Combine(androidPath, filename);
        }
        else
        {
            // For a dataPath of /x/Game/Run_Data, the file goes in /x/Game.
            string windowsPath = Application.dataPath;
            windowsPath = windowsPath.Substring(0, windowsPath.LastIndexOf('/'));
            return Path.Combine(windowsPath, filename);
        }
    }

    /// <summary>
    /// Menu, GamePlay and GameOver set the Started and Finished flags and store Started as 0 or 1
    /// in PlayerPrefs, saved at once; GamePlay restores normal time and GameOver freezes it.
    /// </summary>
    public static void Menu()
    {
        Started = false;
        Finished = false;
        PlayerPrefs.SetInt("Started", 0);
        PlayerPrefs.Save();
    }

    public static void GamePlay()
    {
        Started = true;
        Finished = false;
        PlayerPrefs.SetInt("Started", 1);
        PlayerPrefs.Save();
        TimeRelease();
    }


    public static void GameOver()
    {
        PlayerPrefs.SetInt("Started", 0);
        PlayerPrefs.Save();

        Started = false;
        Finished = true;
        TimePause();
    }
    
    public static void TimePause()
    {
        // A timeScale of zero stops movement scaled by deltaTime and delays scaled Invoke calls.
        Time.timeScale = 0;
    }
    public static void TimeRelease()
    {
        Time.timeScale = 1;
    }

    public static void UpdateVolume(float volume)
    {
        // Sets the global listener volume, where 0 is silent and 1 is full.
        AudioListener.volume = volume;
    }
}
