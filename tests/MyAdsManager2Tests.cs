using System;
using System.Collections.Generic;
using System.IO;
using com.unity3d.player;
using Xunit;

// The tests share the engine's static state: they are in one class, so they don't run in parallel.
public class MyAdsManager2Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test.
    /// </summary>
    public MyAdsManager2Tests()
    {
        UnityPlayer.Reset();
        // Clearing the singleton makes Instance build a new manager on the fresh scene that Reset
        // just emptied.
        MyAdsManager2.instance = null;
    }

    [Fact]
    public void InstanceIsOneManagerNamedForThePluginsMessages()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        Assert.Same(manager, MyAdsManager2.Instance);

        eMyAdsTypes? failed = null;
        manager.SetAdsShowFailedCallback(type => failed = type);
        // "2" is u2jgame's type number for banner (0 video, 1 interstitial).
        UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsShowFailed", "2");
        Assert.Equal(eMyAdsTypes.BANNER, failed);
    }

    [Fact]
    public void TranslateTextMapsAWholeKeyElseReplacesTheSubstring()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        Assert.Equal("每日奖励", manager.TranslateText("Daily Reward"));
        // The brackets stay, so only the inner substring is replaced.
        Assert.Equal("[欢迎您，继续游玩吧]", manager.TranslateText("[多人玩法解锁]"));
    }

    [Fact]
    public void ARequestedAdShowsOnceAndTheCallbackIsOneShot()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        List<(eMyAdsTypes, bool)> results = Results(manager);

        Assert.True(manager.RequestAds(eMyAdsTypes.VIDEO, "reward"));
        Assert.True(manager.IsAdsAvailable(eMyAdsTypes.VIDEO, "reward"));
        manager.ShowAds(eMyAdsTypes.VIDEO, "reward");
        Assert.False(manager.IsAdsAvailable(eMyAdsTypes.VIDEO, "reward"));
        // u2jgame.showAds already sent OnAdsCompleted "0" inside ShowAds, which used up the
        // callback, so this repeat adds nothing.
        UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsCompleted", "0");
        Assert.Equal(new[] { (eMyAdsTypes.VIDEO, true) }, results);

        // The outer callback is not recorded: on the "1" message it only installs the recording
        // one, which then gets the rejection of "2" as (BANNER, false).
        manager.SetCallback((type, result) => manager.SetCallback((next, shown) => results.Add((next, shown))));
        UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsCompleted", "1");
        UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsRejected", "2");
        Assert.Equal(new[] { (eMyAdsTypes.VIDEO, true), (eMyAdsTypes.BANNER, false) }, results);
    }

    [Fact]
    public void AnAdNotLoadedFailsToShowAndTheCallbackWaitsForANumber()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        List<(eMyAdsTypes, bool)> results = Results(manager);
        var failed = new List<eMyAdsTypes>();
        manager.SetAdsShowFailedCallback(failed.Add);

        // Nothing was requested, so the stub sends OnAdsShowFailed "1" at once.
        manager.ShowAds(eMyAdsTypes.INTERSTITIAL, "level");
        Assert.Equal(new[] { eMyAdsTypes.INTERSTITIAL }, failed);
        // "abc" is not a type number, so the callback stays unused and the next message still
        // reaches it.
        UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsCompleted", "abc");
        Assert.Empty(results);
        UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsRejected", "1");
        Assert.Equal(new[] { (eMyAdsTypes.INTERSTITIAL, false) }, results);
    }

    [Fact]
    public void ANativeCallThatThrowsGivesFalse()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        List<(eMyAdsTypes, bool)> results = Results(manager);
        // 3 is past the end of u2jgame.loaded, so each plugin call throws
        // IndexOutOfRangeException.
        eMyAdsTypes unknown = (eMyAdsTypes)3;

        Assert.False(manager.RequestAds(unknown, ""));
        Assert.False(manager.IsAdsAvailable(unknown, ""));
        manager.ShowAds(unknown, "");
        Assert.Equal(new[] { (unknown, false) }, results);
    }

    [Fact]
    public void HideAdsAndShowToastReachThePlugin()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        string output = Output(() =>
        {
            manager.HideAds(eMyAdsTypes.BANNER);
            manager.ShowToast("每日奖励");
        });
        Assert.Contains("hiding ad 2", output);
        Assert.Contains("toast 每日奖励", output);
    }

    [Fact]
    public void SetParamsDecidesWhenEachTimedInterstitialComes()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        manager.SetParams("3|abc");
        manager.RequestAds(eMyAdsTypes.INTERSTITIAL, "");

        // At 30 frames a second, 2.9 s is 87 frames, so the splash ad appears between 2.9 s and
        // 3.1 s, the interval ad between 99.9 s and 100.1 s, and the full-video ad between 239.9 s
        // and 240.1 s.
        Assert.DoesNotContain("timing", RunFor(2.9f));
        Assert.Contains("showing ad 1 (splashtiming)", RunFor(0.2f));
        Assert.DoesNotContain("timing", RunFor(96.8f));
        Assert.Contains("intervaltiming", RunFor(0.2f));
        Assert.DoesNotContain("timing", RunFor(139.8f));
        Assert.Contains("fullvideotiming", RunFor(0.2f));
    }

    [Fact]
    public void SetParamsGives150WhenTheFirstFieldIsNotANumber()
    {
        MyAdsManager2.Instance.SetParams("abc");

        // With "abc", the splash comes between 149.9 s and 150.1 s.
        Assert.DoesNotContain("splashtiming", RunFor(149.9f));
        Assert.Contains("splashtiming", RunFor(0.2f));
    }

    [Fact]
    public void LoadTexturesSetsTheSplashOnceTheFramesRun()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        manager.LoadTextures();
        // The WWW is yielded, so the coroutine resumes on the next frame; Run(0.1f) covers 3
        // frames.
        Assert.Null(manager.texSplash);
        UnityPlayer.Run(0.1f);
        Assert.NotNull(manager.texSplash);
    }

    static List<(eMyAdsTypes, bool)> Results(MyAdsManager2 manager)
    {
        var results = new List<(eMyAdsTypes, bool)>();
        manager.SetCallback((type, result) => results.Add((type, result)));
        return results;
    }

    static string RunFor(float seconds)
    {
        return Output(() => UnityPlayer.Run(seconds));
    }

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // The real console is restored even if the action throws, so later tests still write
            // to it.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
