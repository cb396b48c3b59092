// Stand-in for the Android ad plugin, the Java class com.eldario.infa.u2jgame, which the Java bridge
// finds under this full name. An ad service, not rebuilt: it keeps which ad types are loaded, shows a
// loaded one once and answers the GameObject "MyAdsManager2" through the engine's native messages.
using System;
using com.unity3d.player;
using UnityEngine;

namespace com.eldario.infa
{
    public class u2jgame
    {
        // Indexed by the type number: 0 video, 1 interstitial, 2 banner; any other number throws.
        static readonly bool[] loaded = new bool[3];

        public static readonly Activity currentActivity = new Activity();

        public static bool requestAds(int type, string arg)
        {
            loaded[type] = true;
            return true;
        }

        public static bool isAdsAvailable(int type, string arg)
        {
            return loaded[type];
        }

        public static void showAds(int type, string arg)
        {
            if (!loaded[type])
            {
                UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsShowFailed", type.ToString());
                return;
            }
            loaded[type] = false;
            Console.WriteLine("u2jgame: showing ad " + type + " (" + arg + ")");
            UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsCompleted", type.ToString());
        }

        public static void hideAds(int type)
        {
            Console.WriteLine("u2jgame: hiding ad " + type);
        }

        public static void showToast(string text)
        {
            Console.WriteLine("u2jgame: toast " + text);
        }
    }

    /// <summary>
    /// The app's activity; its UI thread is the caller's.
    /// </summary>
    public class Activity
    {
        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }
    }
}
