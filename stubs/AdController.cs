// Stand-in for the ad SDK's AdController: there is no network and no ad here; loadAd writes one line
// with the section and type that it was set up with.
public static class AdController
{
    public const int TYPE_DISPLAY = 1;
    static string section;
    static int type;

    public static void initAdWithSectionId(string sectionId, int adType)
    {
        section = sectionId;
        type = adType;
    }

    public static void loadAd() { System.Console.WriteLine("AdController.loadAd section " + section + " type " + type); }
}
