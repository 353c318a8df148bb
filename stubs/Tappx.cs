// Stand-in for the Tappx ads SDK (TappxManagerUnity, TappxSDK.TappxSettings): no ad network is
// reached. It keeps whether the banner shows, whether an interstitial is loaded, and how many
// interstitials were shown.
namespace TappxSDK
{
    public static class TappxSettings
    {
        public enum POSITION_BANNER { TOP, BOTTOM }
    }
}

public class TappxManagerUnity
{
    public static TappxManagerUnity instance { get; internal set; } = new TappxManagerUnity();
    public bool bannerShown { get; private set; }
    public int interstitialsShown { get; private set; }
    bool interstitialLoaded;

    public void show(TappxSDK.TappxSettings.POSITION_BANNER position, bool mrec) => bannerShown = true;
    public void hide() => bannerShown = false;
    public void loadInterstitial(bool autoShow) => interstitialLoaded = true;
    public bool isInterstitialReady() => interstitialLoaded;
    public void interstitialShow()
    {
        interstitialLoaded = false;
        interstitialsShown++;
    }
}
