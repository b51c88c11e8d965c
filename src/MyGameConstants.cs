/*
 * Central store of app-wide settings: ad network identifiers, coin pack amounts and prices, coin
 * rewards, object-id prefixes, data file names, fonts, languages, and a helper that turns a
 * category id into a localized name. Most members are compile-time constants. The static fields
 * can be reassigned at run time, and the three DB connection strings stay null until
 * MyGameManager.Start builds them. MyFlurryManager matches the Flurry space ids here by exact
 * string equality against the ad-space names the network reports back, so each id must be spelled
 * exactly as configured for that space.
 */
using UnityEngine;

public class MyGameConstants
{
    public const string APP_BUNDLE_NAME = "com.dratavan.guessthefood2"; 
    public const int MAX_VIDEO_PLAY_PER_DAY = 5;



    /// <summary>
    /// Both prefixes are joined into AD_NETWORK_SELECT_URL and IN_APP_AD_URL at compile time, so
    /// editing either one changes those endpoints everywhere.
    /// </summary>
    private const string PREFIX_URL = "http://dratavan.example/";
    private const string PREFIX_URL_IN_APP = "http://dratavan.example/";




    //////////////////////
    //
    // DEFAULT COIN PACKS AMOUNT
    //
    //////////////////////
    public static int COIN_PACK1_COIN_AMOUNT = 1000;
    /// <summary>
    /// Pack amounts are static fields rather than const, so code can replace these defaults at run
    /// time. Pack N here pairs by number with COIN_PACKN_DEFAULT_PRICE and COIN_PACKN_ID.
    /// </summary>
    public static int COIN_PACK2_COIN_AMOUNT = 2500;
    public static int COIN_PACK3_COIN_AMOUNT = 7500;
    public static int COIN_PACK4_COIN_AMOUNT = 20000;
    public static int COIN_PACK5_COIN_AMOUNT = 50000;




    //////////////////////
    //
    // DEFAULT COIN PACKS PRICES
    //
    //////////////////////
    public static string COIN_PACK1_DEFAULT_PRICE = "$0.99";
    /// <summary>
    /// Prices are display strings, including the currency symbol, and are not numbers that can be
    /// used in arithmetic.
    /// </summary>
    public static string COIN_PACK2_DEFAULT_PRICE = "$1.99";
    public static string COIN_PACK3_DEFAULT_PRICE = "$4.99";
    public static string COIN_PACK4_DEFAULT_PRICE = "$9.99";
    public static string COIN_PACK5_DEFAULT_PRICE = "$19.99";




    //////////////////////
    //
    // VUNGLE CONSTANTS
    //
    //////////////////////
    public const string VUNGLE_APP_ID = "YOUR_VUNGLE_APP_ID";




    //////////////
    //
    // FLURRY CONSTANTS
    //
    //////////////
    public const string FLURRY_APP_API_KEY = "YOUR_FLURRY_API_KEY";
    /// <summary>
    /// MyFlurryManager passes these ids to fetchAdsForSpace and routes callbacks by comparing the
    /// reported space against them in banner, interstitial, video order. If two ids were equal, the
    /// earlier branch would always win.
    /// </summary>
    public const string FLURRY_ID_BANNER = "Guess the Food 2 - Banner";
    public const string FLURRY_ID_INTERSTITIAL = "Guess the Food 2 - Interstitial";
    public const string FLURRY_ID_VIDEO = "Guess the Food 2 - Video";






    //////////////
    //
    // INMOBI CONSTANTS
    //
    //////////////
    public const string INMOBI_ID = "YOUR_INMOBI_ID";







    //////////////
    //
    // ADMOB CONSTANTS
    //
    //////////////
    public const string ADMOB_ID_BANNER_ANDROID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    public const string ADMOB_ID_INTERSTITIAL_ANDROID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
    public const string ADMOB_TEST_DEVICE = "YOUR_ADMOB_TEST_DEVICE_ID";
    public const int ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL = 70;




    //////////////
    //
    // LOCAL DATA PROVIDER
    //
    //////////////
    public const string AD_NETWORK_SELECT_URL = PREFIX_URL + "select_ad_network_v2.php";
    /// <summary>
    /// MyInAppAdManager.loadAdsNew posts to this address with the platform and language fields and
    /// expects the '|'-separated reply that showAd parses.
    /// </summary>
    public const string IN_APP_AD_URL = PREFIX_URL_IN_APP + "in_app_ad.php";
    /// <summary>
    /// Kept as a string because it goes straight into a WWWForm field.
    /// </summary>
    public const string IN_APP_AD_PLATFORM = "1";



    //////////////
    //
    // TAPJOY CONSTANTS
    //
    /////////////
    public const string TAPJOY_APPID = "YOUR_TAPJOY_APP_ID";
    public const string TAPJOY_SECRETKEY = "YOUR_TAPJOY_SECRET_KEY";




    //////////////
    //
    // ADCOLONY CONSTANTS
    //
    /////////////
    public const string ADCOLONY_CLIENT_OPTIONS = "version:1.00,store:google";
    public const string ADCOLONY_APPID = "YOUR_ADCOLONY_APP_ID";
    public const string ADCOLONY_ZONEID = "YOUR_ADCOLONY_ZONE_ID";




    //////////////
    //
    // IN-APP PURCHASE CONSTANTS
    //
    //////////////
    public const string GOOGLE_PLAY_SECRET = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";




    //////////////
    //
    // PURCHASE ID
    //
    //////////////
    public const string COIN_PACK1_ID = "coinpack1";
    /// <summary>
    /// Pack N's purchase id pairs with COIN_PACKN_COIN_AMOUNT and COIN_PACKN_DEFAULT_PRICE.
    /// </summary>
    public const string COIN_PACK2_ID = "coinpack2";
    public const string COIN_PACK3_ID = "coinpack3";
    public const string COIN_PACK4_ID = "coinpack4";
    public const string COIN_PACK5_ID = "coinpack5";






    //////////////
    //
    // COIN CONSTANTS
    //
    //////////////
    public const int COIN_FIRST_TIME = 1000;
    /// <summary>
    /// COIN_FIRST_TIME, just above, is the balance MyGameManager saves once, on the first launch.
    /// </summary>
    public const int COIN_FREE_PER_DAY = 30;
    public const int COIN_SOLVE_LEVEL = 30;
    public const int COIN_SOLVE_STAGE = 100;
    public const int COIN_SOLVE_CATEGORY = 100;
    public const int COIN_HINT_SHOW_LETTER = 200;
    public const int COIN_HINT_REMOVE_LETTER = 50;
    public const int COIN_HINT_SOLVE_QUESTION = 300;
    public const int COIN_FACEBOOK_APP_SHARE = 250;
    public const int COIN_FACEBOOK_LIKE_US = 250;
    public const int COIN_RATE_APP = 250;
    public const int COIN_WATCH_VIDEO = 30;





    //////////////////////
    //
    // LINK TO THE GAME
    //
    //////////////////////
    public const string APP_MARKET_URL = "market://details?id=com.dratavan.guessthefood2";
    public const string APP_WEB_URL = "http://play.google.com/store/apps/details?id=com.dratavan.guessthefood2";




    //////////////////////
    //
    // LINK TO THE WEBSITES
    //
    //////////////////////
    public const string COMPANY_NAME = "DrataVan";
    public const string COMPANY_URL = "www.dratavan.example";
    public const string WEBSITE_URL = "market://search?q=pub:DrataVan";
    public const string FACEBOOK_PAGE_URL = "http://www.facebook.com/dratavan";
    public const string FACEBOOK_MARKET_URL = "fb://page/680830995345648";






    //////////////////////
    //
    // BEHAVIOR CONSTANTS
    //
    //////////////////////
    public const bool USE_CHOOSE_CATEGORY = true;
    public const bool USE_CHOOSE_STAGE = true;
    public const bool USE_CHOOSE_LEVEL = true;
    public const bool USE_IMAGE_IN_LEVEL_BUTTON = true;
    public const bool ONLY_USE_DEFAULT_LANGUAGE = false;
    /// <summary>
    /// MyGameManager assigns this fallback directly to Localization.language and saves it when the
    /// device language matches none of AVAILABLE_LANGUAGES. A device language of "Spanish" is
    /// matched, while "French" falls back to this value.
    /// </summary>
    public const string DEFAULT_LANGUAGE = "English";
    public const bool SUPPORT_KOREAN = false;




    //////////////////////
    //
    // OBJECT IDS
    //
    //////////////////////
    public const int PREFIX_ANSWER_ID = 1000;
    /// <summary>
    /// Each prefix sits 1000 above the previous one, so prefix + index stays unique across kinds
    /// only while the index is below 1000.
    /// </summary>
    public const int PREFIX_OPTION_ID = 2000;
    public const int PREFIX_OPTION_BACK_ID = 3000;
    public const int PREFIX_ANSWER_BLANK_SPACE_ID = 4000;
    public const int PREFIX_STAGE_BUTTON_ID = 5000;
    public const int PREFIX_LEVEL_BUTTON_ID = 6000;
    /// <summary>
    /// showAd names ad buttons prefix + index, so the third ad (index 2) is named "7002".
    /// </summary>
    public const int PREFIX_IN_APP_AD_ID = 7000;






    //////////////////////
    //
    // DB CONNECTION STRINGS
    //
    //////////////////////
    public static string DB_CONNECTION_STRING_FILE_QUESTION;
    /// <summary>
    /// These remain null until MyGameManager.Start sets each to "URI=file:" + persistentDataPath +
    /// "/" + the matching file name below.
    /// </summary>
    public static string DB_CONNECTION_STRING_FILE_GAMESTATE;
    public static string DB_CONNECTION_STRING_FILE_HINT;
    /// <summary>
    /// MyGameManager copies these files from StreamingAssets. The question file is overwritten on
    /// every start, but the gamestate and hint files are copied only when absent. Renaming one of
    /// the last two therefore makes a fresh copy, because the old name is no longer found.
    /// </summary>
    public static string FILE_QUESTION_NAME = "libquest.dll";
    public static string FILE_GAMESTATE_NAME = "libgamestate.dll";
    public static string FILE_HINT_NAME = "libhint_v1.dll";




    //////////////////////
    //
    // FONTS
    //
    //////////////////////
    public static string FONT_TITLE_KOREAN = "Fonts/Americano_bold_korean";
    public static string FONT_TITLE_LATIN = "Fonts/Cabin-Bold-TTF";
    public static string FONT_MESSAGE_LATIN = "Fonts/MICROSS";
    public static string FONT_MESSAGE_KOREAN = "Fonts/HMKMG";
    public static string FONT_OTHER_LATIN = "Fonts/Broadway_latin";
    public static string FONT_OTHER_KOREAN = "Fonts/Americano_bold_korean";
    public static float FONT_TITLE_KOREAN_Y_CHANGE = 2;
    public static float FONT_MESSAGE_KOREAN_Y_CHANGE = 2;
    public static float FONT_OTHER_KOREAN_Y_CHANGE = 2;







    //////////////////////
    //
    // LANGUAGES
    //
    //////////////////////
    
    public static string[] AVAILABLE_LANGUAGES = { "English", "Spanish"};




    //////////////
    //
    // OTHER
    //
    /////////////
    public static string GetCategoryName(int categoryId)
    {
        // The localized category names carry a numbered prefix such as "2. ", which the known ids
        // strip. If CategorySnack yields "2. Snack", case 2 returns "Snack". Replace removes every
        // occurrence of the prefix, not only a leading one.
        switch (categoryId)
        {
            case 1:
                return Localization.Get("CategoryAll").Replace("1. ", string.Empty);
            case 2:
                return Localization.Get("CategorySnack").Replace("2. ", string.Empty);
            case 3:
                return Localization.Get("CategoryRestaurant").Replace("3. ", string.Empty);
            case 4:
                return Localization.Get("CategoryDish").Replace("4. ", string.Empty);
            // Any id outside 1 to 4, such as 0, gets the All text with its prefix left in place.
            default:
                return Localization.Get("CategoryAll");
        }
    }

}
