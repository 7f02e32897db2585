// Stand-in for the phone side (not an ad network or a store): each call prints what the phone
// would show. No purchase, no sign-in.
using System;
using UnityEngine;

public class UnityFacade {
	public enum BannerPos { Middle_Bottom }
	static UnityFacade _instance;
	bool banner;
	public static UnityFacade instance() {
		if (_instance == null) _instance = new UnityFacade();
		return _instance;
	}
	public void showBanner(BannerPos pos) {
		if (!banner) Console.WriteLine("[banner " + pos + "]");
		banner = true;
	}
	public void hideBanner() {
		if (banner) Console.WriteLine("[banner hidden]");
		banner = false;
	}
	public void showInterstitial() { Console.WriteLine("[interstitial ad]"); }
	public void toast(string text) { Console.WriteLine("[toast " + text + "]"); }
	/// The more-games link: MORE_GAME_URL, or null when unset.
	public string getMoreUrl() { return Environment.GetEnvironmentVariable("MORE_GAME_URL"); }
	public void quit() { Application.Quit(); }
}
