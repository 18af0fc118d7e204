// Stand-in of the house-ad server: no server here, so nothing is ever fetched; the house ads
// shipped with the build (blank texture, store address) are served from memory.
using UnityEngine;

public class Url
{
    public string android;
}

public class FeaturedAdInfo
{
}

public class HouseAd
{
    public static bool isReady = false;

    static string[] preloadedUrls =
    {
        "https://play.google.com/store/apps/details?id=com.example.tiles",
        "https://play.google.com/store/apps/details?id=com.example.drums"
    };

    public static int totalPerfectPreloadedHouseAd = preloadedUrls.Length;

    public static HouseAdInfo GetPreloadedPerfectHouseAd(int index)
    {
        HouseAdInfo info = new HouseAdInfo();
        info.texture = new Texture2D(1, 1);
        info.url = new Url();
        info.url.android = preloadedUrls[index];
        info.loadedFromDisc = true;
        return info;
    }

    public static int GetTotalPerfectHouseAd()
    {
        return 0;
    }

    public static HouseAdInfo GetPerfectHouseAd(int index)
    {
        return new HouseAdInfo();
    }
}
