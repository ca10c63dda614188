// Stand-in for StartApp's ad SDK (an ad service, not to be had here): it only says what it was asked to do.
using System;

public static class StartAppWrapper
{
	public static void loadAd() => Console.WriteLine("StartApp: loadAd");

	public static void showAd() => Console.WriteLine("StartApp: showAd");
}
