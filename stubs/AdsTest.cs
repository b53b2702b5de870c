// Stand-in for the Chartboost and AdMob ad services: it shows no ad, it only names what was asked.
using System;

public static class AdsTest {
	
	public static void LoadChartboostGameOver(){ Console.WriteLine("ad: Chartboost preload"); }
	public static void _ShowAdmobIntertitial(){ Console.WriteLine("ad: AdMob interstitial"); }
	public static void _ShowChartboostIntertitial(){ Console.WriteLine("ad: Chartboost interstitial"); }
}
