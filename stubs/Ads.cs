// Stand-ins for the Vungle, AppLovin and AdMob ad plug-ins: no ad service is reached; each writes
// to the console the ad it would show or load.
using System;

public class VungleAd
{
	static VungleAd instance = new VungleAd ();

	public static VungleAd Instance ()
	{
		return instance;
	}

	public void PlayInterstitialAd ()
	{
		Console.WriteLine ("Vungle: interstitial ad shown");
	}
}

public class AppLovin
{
	// Nothing here preloads an ad.
	public static bool HasPreloadedInterstitial ()
	{
		return false;
	}

	public static void ShowInterstitial ()
	{
		Console.WriteLine ("AppLovin: interstitial ad shown");
	}
}

public class AdmobAd
{
	static AdmobAd instance = new AdmobAd ();
	string unit;

	public static AdmobAd Instance ()
	{
		return instance;
	}

	public void Init (string unit_id)
	{
		unit = unit_id;
	}

	public void LoadInterstitialAd ()
	{
		Console.WriteLine ("AdMob: interstitial ad loaded for " + unit);
	}
}
