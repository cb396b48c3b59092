// The host's part: a game script's calls to MyAdsManager2, then the player loop on the Unity stand-in.
// Its first argument is SetParams' "splash|interval|fullvideo" seconds.
using System;
using com.unity3d.player;

MyAdsManager2 ads = MyAdsManager2.Instance;
ads.SetParams(args.Length > 0 ? args[0] : "");
Action<eMyAdsTypes, bool> callback = (type, result) => Console.WriteLine("callback: " + type + " " + result);
ads.SetCallback(callback);
ads.SetAdsShowFailedCallback(type => Console.WriteLine("show failed: " + type));

Console.WriteLine("RequestAds(VIDEO): " + ads.RequestAds(eMyAdsTypes.VIDEO, "reward"));
Console.WriteLine("IsAdsAvailable(VIDEO): " + ads.IsAdsAvailable(eMyAdsTypes.VIDEO, "reward"));
Console.WriteLine("IsAdsAvailable(BANNER): " + ads.IsAdsAvailable(eMyAdsTypes.BANNER, "home"));
ads.ShowAds(eMyAdsTypes.VIDEO, "reward");
ads.ShowAds(eMyAdsTypes.BANNER, "home");
ads.HideAds(eMyAdsTypes.BANNER);
ads.ShowToast(ads.TranslateText("Daily Reward"));
Console.WriteLine("TranslateText: " + ads.TranslateText("多人玩法解锁!"));
ads.LoadTextures();

// One interstitial is loaded for the timed ones; the callback is one-shot, so it is set again.
Console.WriteLine("RequestAds(INTERSTITIAL): " + ads.RequestAds(eMyAdsTypes.INTERSTITIAL, "timing"));
ads.SetCallback(callback);
UnityPlayer.Run(10);
Console.WriteLine("texSplash: " + (ads.texSplash == null ? "null" : ads.texSplash.width + "x" + ads.texSplash.height));
