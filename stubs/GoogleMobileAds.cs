// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network is reached; the
// app id it was initialized with is recorded.
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static string appId { get; internal set; }
        public static void Initialize(string appId) => MobileAds.appId = appId;
    }
}
