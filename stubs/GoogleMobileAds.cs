// Stand-in for the mobile ads SDK: no network; an ad loads at once, and showing it prints a line.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder { public AdRequest Build() => new(); }
    }

    public class InterstitialAd
    {
        bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Destroy() => loaded = false;
        public void Show() => System.Console.WriteLine("ad: interstitial shown");
    }
}
