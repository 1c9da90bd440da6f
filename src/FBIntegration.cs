/*
 * Shares a link card on Facebook on Android and gives a coin reward when the share succeeds. Start
 * initializes the plugin and subscribes to its static events, and OnDestroy removes the same
 * handlers. OpenFacebook opens the share dialog when a session is valid and otherwise starts a
 * login. The session-opened handler then calls OpenFacebook again, so one call can lead to a login
 * followed by a share. A successful share adds coinReward to the integer stored under the
 * PlayerPrefs key coinData and raises PostSucceeded.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;
using System;

public class FBIntegration : MonoBehaviour {


    public string facebookTitle;
    public string description;
    public string iconURL;
    public string rateUsLink;

    /// <summary>
    /// PlayerPrefs key whose integer value holds the coin balance credited after a successful
    /// share.
    /// </summary>
    public string coinData;
    public int coinReward;

    void Start ()
    {
        FacebookAndroid.init(true);

        FacebookManager.loginFailedEvent += FacebookManager_loginFailedEvent;
        FacebookManager.sessionOpenedEvent += FacebookManager_sessionOpenedEvent;
        FacebookManager.shareDialogSucceededEvent += FacebookManager_shareDialogSucceededEvent;
        FacebookManager.shareDialogFailedEvent += FacebookManager_shareDialogFailedEvent;
    }

    void OnDestroy()
    {
        // The manager events are static, so without this removal they would keep calling handlers
        // on a destroyed component.
        FacebookManager.loginFailedEvent -= FacebookManager_loginFailedEvent;
        FacebookManager.sessionOpenedEvent -= FacebookManager_sessionOpenedEvent;
        FacebookManager.shareDialogSucceededEvent -= FacebookManager_shareDialogSucceededEvent;
        FacebookManager.shareDialogFailedEvent -= FacebookManager_shareDialogFailedEvent;
    }

    public event OnPostSucceededEventHandler PostSucceeded;
    protected virtual void OnPostSucceeded()
    {
        if (PostSucceeded != null) PostSucceeded(this, EventArgs.Empty);
    }

    public void OpenFacebook()
    {
        if (FacebookAndroid.isSessionValid())
        {
            Dictionary<string, object> photo = new Dictionary<string, object>()
            {
                { "contentURL", rateUsLink},
                { "title", facebookTitle},
                { "imageURL", iconURL},
                { "description", description}
            };

            FacebookAndroid.showFacebookShareDialog(photo);

        }
        else
        {
            // Nothing is shared at this point; the dialog opens later from the session-opened
            // handler once login completes.
            FacebookAndroid.loginWithReadPermissions(new string[] { "email", "user_birthday", "user_friends" });
        }
    }

    void FacebookManager_loginFailedEvent(P31Error error)
    {
    }

    void FacebookManager_sessionOpenedEvent()
    {
        OpenFacebook();
    }

    void FacebookManager_shareDialogSucceededEvent(string error)
    {
        // A missing key reads as 0, so with coinReward 50 a first share stores 50 and a second one
        // stores 100.
        PlayerPrefs.SetInt(coinData, PlayerPrefs.GetInt(coinData) + coinReward);

        OnPostSucceeded();
    }

    void FacebookManager_shareDialogFailedEvent(P31Error error)
    {
    }

}
