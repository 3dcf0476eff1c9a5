/*
 * Holds shared values read without an instance: scene names, a gem cost table, a store link and ad
 * unit ids per platform.
 */
using UnityEngine;

public class StaticWord : MonoBehaviour 
{
    public static string[] mainMenu = 
    {
        "FallDown_MainMenu",
        "FallDown_Play"
    };

    public static int[] buyGem = 
    {
        0,200,200,200,200,400,400,400,600,600,600,800
    };
	
	public static string androidMarket = "market://details?id=com.alreVan.ShootySkyRider";
	public static string iosMarket = "";
	
	public static string androidBanner = "YOUR_ADMOB_BANNER_UNIT_ID";
	public static string iosBanner = "";
	
	public static string androidInterstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public static string iosInterstitial = "";
}
