// Stand-in for the Prime31 Facebook and Play Game Services plug-ins: a local player signs in at
// once, a Facebook login opens a session on the next frame, the share dialog reports success with
// what it was given, and showing the leaderboards prints.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public class P31Error { }

    public static class FacebookManager
    {
        public static event Action<P31Error> loginFailedEvent;
        public static event Action sessionOpenedEvent;
        public static event Action<string> shareDialogSucceededEvent;
        public static event Action<P31Error> shareDialogFailedEvent;

        internal static void Reset()
        {
            sessionOpenedEvent = null;
            shareDialogSucceededEvent = null;
        }

        internal static void SessionOpened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
        internal static void ShareSucceeded(string result) { if (shareDialogSucceededEvent != null) shareDialogSucceededEvent(result); }
    }

    public static class FacebookAndroid
    {
        static bool session;

        /// <summary>
        /// printDebug is ignored.
        /// </summary>
        public static void init(bool printDebug) { }
        public static bool isSessionValid() { return session; }

        public static void loginWithReadPermissions(string[] permissions)
        {
            Console.WriteLine("Facebook login: " + string.Join(", ", permissions));
            // Any permission list logs in at once, with no dialog, so loginFailedEvent is never
            // raised here.
            session = true;
            Engine.Later(FacebookManager.SessionOpened);
        }

        public static void showFacebookShareDialog(Dictionary<string, object> parameters)
        {
            List<string> shared = new List<string>();
            foreach (KeyValuePair<string, object> p in parameters) shared.Add(p.Key + "=" + p.Value);
            string result = string.Join(", ", shared);
            Console.WriteLine("Facebook share dialog: " + result);
            Engine.Later(() => FacebookManager.ShareSucceeded(result));
        }

        internal static void Reset() { session = false; FacebookManager.Reset(); }
    }

    public static class PlayGameServices
    {
        static bool signedIn;

        public static bool isSignedIn() { return signedIn; }

        public static void authenticate()
        {
            signedIn = true;
            Console.WriteLine("PlayGameServices: signed in as the local player");
        }

        public static void showLeaderboards() { Console.WriteLine("PlayGameServices: showing the leaderboards"); }

        internal static void Reset() { signedIn = false; }
    }
}
