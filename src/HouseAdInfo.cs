/*
 * Holds one house ad's image, link and load state; GetPlatformBasedUrl returns the android link on
 * every platform.
 */
using UnityEngine;
public struct HouseAdInfo
{
    public Texture2D texture;
    public FeaturedAdInfo featuredAdInfo;
    public Url url;
    public bool featured;
    public bool isBroken;
    public bool loadedFromRemote;
    public bool loadedFromDisc;
    public int updated;
	
    public string GetPlatformBasedUrl()
    {
        return url.android;
    }
}
