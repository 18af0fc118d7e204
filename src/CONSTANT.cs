/// <summary>
/// Shared string constants: links, PlayerPrefs keys, a leaderboard id and a UI tag.
/// </summary>
public class CONSTANT
    {
        //FB app link for peoples
    public const string FB_APP_LINK = "https://fb.me/YOUR_FB_APP_LINK_ID";

        //FB image link to show image while sharing on FB
    public const string FB_IMAGE = "https://www.studio.example/common/fb/drumheads.png";

        //Page to promote on Facebook
    public const string FB_PAGE_LINK = "https://www.facebook.com/example-game-page";

    public const string fb_cyravan = "https://www.facebook.com/ExampleStudio/";
    /// <summary>
    /// This is empty. Any code that depends on it must handle an empty id.
    /// </summary>
    public const string giftID = "";
    // HIGH-SCORE key
    public const string KEY_HS = "key_hs";

    //Diamond key
    public const string RUBY_NUM = "key_ruby";

    public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

    public const string RATE_URL = "https://play.google.com/store/apps/details?id=com.example.drumheads";


    // MENU UI TAG
    public const string TAG_MENU_UI = "UIMenu";
    public const string KEY_FIRST_AD_SERVED = "FirstAdServed";

}
