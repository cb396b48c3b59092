/*
 * Bridges the game to an Android Java class that shows, hides, requests and checks ads and shows
 * toasts, passing each ad type as its eMyAdsTypes integer. Outcomes come back through public
 * methods that take the ad type as a string, parse it to that integer and feed a one-shot result
 * callback set by SetCallback. On Start, three coroutines each wait a configurable number of
 * seconds and then show one interstitial. The lazily created singleton also translates a few
 * strings and loads a splash texture from streaming assets.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// These integers are what cross to Java and back: VIDEO 0, INTERSTITIAL 1, BANNER 2. Reordering
/// them changes what each side means.
/// </summary>
public enum eMyAdsTypes
{
    VIDEO,
    INTERSTITIAL,
    BANNER,
}

public class MyAdsManager2 : MonoBehaviour
{
    bool isProcess = false;
    /// <summary>
    /// Delays in seconds for the three timed interstitials; SetParams overrides them from a
    /// '|'-separated string.
    /// </summary>
    float splashTiming = 150f;
    float intervalTiming = 100f;
    float fullVideoTiming = 240f;

    /// <summary>
    /// OnAdsResult clears this before invoking it, so each registration receives at most one
    /// result.
    /// </summary>
    public Action<eMyAdsTypes, bool> callback;

    Action<eMyAdsTypes> adsShowFailedCallback;

    /// <summary>
    /// Within this class it is assigned only by the Instance getter.
    /// </summary>
    static public MyAdsManager2 instance = null;

    int lastInterval = 0;

    /// <summary>
    /// Exact-match lookup used by TranslateText, filled in Awake.
    /// </summary>
    private Dictionary<string, string> cnMap = new Dictionary<string, string>();

    private void Awake()
    {
        this.cnMap.Add("Daily Reward", "每日奖励");
    }

    public void SetCallback(Action<eMyAdsTypes, bool> val)
    {
        callback = val;
    }

    /// <summary>
    /// If the Java call throws, failure is reported at once through OnAdsResult with false, which
    /// consumes the pending callback. Otherwise a result comes only when OnAdsCompleted or
    /// OnAdsRejected is called.
    /// </summary>
    public void ShowAds(eMyAdsTypes adsType, string arg)
    {//0 for video, 1 for interstitial, 2 for banner
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.eldario.infa.u2jgame"))
            {
                Debug.Log("##: " + arg + ", ");
                jc.CallStatic("showAds", (int)adsType, arg);
            }
        }
        catch (Exception e)
        {
            Debug.Log("##: " + e.Message + ", " + e.StackTrace);
            this.OnAdsResult(adsType, false);
        }
    }

    /// <summary>
    /// The Java class object is kept until the runnable runs on the UI thread, which disposes it;
    /// the activity reference is released right after posting. A failure is only logged.
    /// </summary>
    public void ShowToast(string arg)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.eldario.infa.u2jgame");
            var currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                jc.CallStatic("showToast", arg);
                jc.Dispose();
            }));
            currentActivity.Dispose();
        }
        catch (Exception e)
        {
            Debug.Log("##: " + e.Message + ", " + e.StackTrace);
        }
    }

    /// <summary>
    /// Unlike ShowAds, a failure here is only logged and nothing is reported to the callback.
    /// </summary>
    public void HideAds(eMyAdsTypes adsType)
    {//0 for video, 1 for interstitial, 2 for banner
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.eldario.infa.u2jgame"))
            {
                jc.CallStatic("hideAds", (int)adsType);
            }
        }
        catch (Exception e)
        {
            Debug.Log("##: " + e.Message + ", " + e.StackTrace);
            Debug.Log("#No hideAds");
        }
    }

    /// <summary>
    /// Returns false both when Java answers no and when the call throws, so callers cannot tell the
    /// two apart.
    /// </summary>
    public bool IsAdsAvailable(eMyAdsTypes adsType, string arg)
    {
        bool result = false;
        try 
        {
            using (AndroidJavaClass jc = new AndroidJavaClass ("com.eldario.infa.u2jgame")) 
            {
                result = jc.CallStatic<bool> ("isAdsAvailable", (int)adsType, arg);
            }
        }
        catch (Exception e) 
        {
            Debug.Log("##: " + e.Message + ", " + e.StackTrace);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Follows the same false-on-exception rule as IsAdsAvailable.
    /// </summary>
    public bool RequestAds(eMyAdsTypes adsType, string arg)
    {
        bool result = false;
        try
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.eldario.infa.u2jgame"))
            {
                result = jc.CallStatic<bool>("requestAds", (int)adsType, arg);
            }
        }
        catch (Exception e)
        {
            Debug.Log("##: " + e.Message + ", " + e.StackTrace);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The argument is the decimal integer of an eMyAdsTypes value, so "1" gives INTERSTITIAL.
    /// Unparsable text returns without calling the callback, and the cast does not check range, so
    /// "7" arrives as an undefined enum value.
    /// </summary>
    public void OnAdsCompleted(string adsType)
    {
        int type = -1;
        if(!int.TryParse(adsType, out type))
			return;

        this.OnAdsResult((eMyAdsTypes)type, true);
    }

    public void OnAdsRejected(string adsType)
    {
        Debug.Log("##OnAdsRejected--" + adsType);
        int type = -1;
        if(!int.TryParse(adsType, out type))
			return;

        this.OnAdsResult((eMyAdsTypes)type, false);
    }

    /// <summary>
    /// The callback is copied and cleared before it is invoked, so a handler that calls SetCallback
    /// for the next ad keeps its new registration. With no callback, the result is only logged.
    /// </summary>
    public void OnAdsResult(eMyAdsTypes adsType, bool result)
    {
        if(callback != null)
        {
            Action<eMyAdsTypes, bool> current = callback;
            callback = null;
            current(adsType, result);
        }
        else
        {
            Debug.Log("##RegisterCallback");
        }
    }

    /// <summary>
    /// Unlike the result callback, this one is kept after use and can fire any number of times.
    /// </summary>
    public void OnAdsShowFailed(string adsType)
    {
        int type = -1;
        if(!int.TryParse(adsType, out type))
			return;

        if(this.adsShowFailedCallback != null)
        {
            this.adsShowFailedCallback((eMyAdsTypes)type);
        }
    }

    public void SetAdsShowFailedCallback(Action<eMyAdsTypes> callback)
    {
        this.adsShowFailedCallback = callback;   
    }

    /// <summary>
    /// For example, "120|abc" sets splash to 120, keeps the interval at its previous value and
    /// leaves full video untouched because there is no third field. A bad splash field resets to
    /// 150 instead of keeping the old value.
    /// </summary>
    public void SetParams(string p)
    {
        string[] list = p.Split('|');
        if(list.Length > 0)
        {
            if(!float.TryParse(list[0], out this.splashTiming))//splash
            {
                this.splashTiming = 150f;
            }
        }

        if (list.Length > 1)
        {
            float lastFloat = this.intervalTiming;
            // TryParse writes 0 to its out target on failure, so the old value is saved first and
            // restored.
            if (!float.TryParse(list[1], out this.intervalTiming))//interval
            {
                this.intervalTiming = lastFloat;
            }
        }

        if (list.Length > 2)
        {
            float lastFloat = this.fullVideoTiming;
            if (!float.TryParse(list[2], out this.fullVideoTiming))//fullvideo
            {
                this.fullVideoTiming = lastFloat;
            }
        }
    }

    /// <summary>
    /// WaitForSeconds captures splashTiming when the coroutine starts, so later SetParams calls do
    /// not change this wait.
    /// </summary>
    IEnumerator SplashTimingAds()
    {
        yield return new WaitForSeconds(splashTiming);
        ShowAds(eMyAdsTypes.INTERSTITIAL, "splashtiming");
        yield return null;
    }

    IEnumerator IntervalTimingAds()
    {
        yield return new WaitForSeconds(intervalTiming);
        ShowAds(eMyAdsTypes.INTERSTITIAL, "intervaltiming");
        yield return null;
    }

    /// <summary>
    /// Despite the name, it shows an interstitial; only the arg string differs from the other two
    /// timers.
    /// </summary>
    IEnumerator FullVideoTimingAds()
    {
        yield return new WaitForSeconds(fullVideoTiming);
        ShowAds(eMyAdsTypes.INTERSTITIAL, "fullvideotiming");
        yield return null;
    }


    /// <summary>
    /// On first use it creates a new GameObject carrying the component; Awake runs during
    /// AddComponent, so cnMap is filled before the getter returns.
    /// </summary>
    public static MyAdsManager2 Instance
    {
        get
        {
            if (null == instance)
            {
                instance = new GameObject("MyAdsManager2").AddComponent<MyAdsManager2>();
            }
            return instance;
        }
    }

    /// <summary>
    /// An exact key is replaced by its mapped string; any other text only has the one phrase below
    /// substituted, and text without it comes back unchanged.
    /// </summary>
    public string TranslateText(string text)
    {
        if (this.cnMap.ContainsKey(text))
        {
            text = this.cnMap[text];
        }
        else
        {
            text = text.Replace("多人玩法解锁", "欢迎您，继续游玩吧");
        }
        return text;
    }


    /// <summary>
    /// The three timers run independently and fire once each, so with default delays interstitials
    /// are shown at 100, 150 and 240 seconds after Start.
    /// </summary>
    private void Start()
    {
        StartCoroutine(SplashTimingAds());
        StartCoroutine(IntervalTimingAds());
        StartCoroutine(FullVideoTimingAds());
    }

    public void LoadTextures()
    {
        StartCoroutine(LoadSplash());
    }

    /// <summary>
    /// The texture is read only after the download yields, so texSplash stays unset until this
    /// coroutine finishes.
    /// </summary>
    IEnumerator LoadSplash()
    {
        WWW www;

        www = new WWW(Application.streamingAssetsPath + "/splash000.png");


        yield return www;
        this.texSplash = www.texture;
        www.Dispose();
    }

    /// <summary>
    /// Filled by LoadSplash after LoadTextures is called.
    /// </summary>
    public Texture2D texSplash;
}
