// Stand-in for the AdMob ad plug-in: it shows no ad, only says that one was requested.
public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void LoadInterstitialAd() => System.Console.WriteLine("ad: interstitial requested");
}
