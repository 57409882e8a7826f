// Stand-in for the AdMob ads plug-in: shows no ad, writes what was asked and counts it.
public class AdMob_Manager
{
    public static AdMob_Manager Instance = new AdMob_Manager();
    public int m_Banners, m_Interstitials;

    public void ShowBanner() => System.Console.WriteLine("[AD] banner " + ++m_Banners);
    public void ShowInterstitial() => System.Console.WriteLine("[AD] interstitial " + ++m_Interstitials);
}
