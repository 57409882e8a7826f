// Stand-in for the Google Analytics plug-in: sends nothing, writes the screen and keeps the last one.
public class GoogleAnalytics
{
    public static GoogleAnalytics Instance = new GoogleAnalytics();
    public string m_LastScreen;

    public void LogScreen(string title) => System.Console.WriteLine("[ANALYTICS] " + (m_LastScreen = title));
}
