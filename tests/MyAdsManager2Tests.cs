using com.unity3d.player;
using Xunit;

// The tests share the engine's static state: they are in one class, so they don't run in parallel.
public class MyAdsManager2Tests
{
    public MyAdsManager2Tests()
    {
        UnityPlayer.Reset();
        MyAdsManager2.instance = null;
    }

    [Fact]
    public void InstanceIsOneManagerNamedForThePluginsMessages()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        Assert.Same(manager, MyAdsManager2.Instance);

        eMyAdsTypes? failed = null;
        manager.SetAdsShowFailedCallback(type => failed = type);
        UnityPlayer.UnitySendMessage("MyAdsManager2", "OnAdsShowFailed", "2");
        Assert.Equal(eMyAdsTypes.BANNER, failed);
    }

    [Fact]
    public void TranslateTextMapsAWholeKeyElseReplacesTheSubstring()
    {
        MyAdsManager2 manager = MyAdsManager2.Instance;
        Assert.Equal("每日奖励", manager.TranslateText("Daily Reward"));
        Assert.Equal("[欢迎您，继续游玩吧]", manager.TranslateText("[多人玩法解锁]"));
    }
}
