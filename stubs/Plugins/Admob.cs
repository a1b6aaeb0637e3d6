// Stand-ins for the AdMob plugins (AdmobVNTIS banner, AdmobVNTIS_Interstitial, AdmobMIRETRA banner):
// no ads; each prints what it would show.
using System.Linq;
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public enum Rules { ALIGN_PARENT_BOTTOM, ALIGN_PARENT_LEFT, CENTER_VERTICAL }

	public static AdmobVNTIS _get()
	{
		return (AdmobVNTIS)FindObjectOfType(typeof(AdmobVNTIS));
	}

	public void showBanner() { Host.Print("[AdmobVNTIS] banner shown"); }
	public void hideBanner() { Host.Print("[AdmobVNTIS] banner hidden"); }

	public void setMargins(float horizontal, float vertical)
	{
		Host.Print("[AdmobVNTIS] banner margins " + horizontal + ", " + vertical);
	}

	public void setRules(Rules[] rules, int count)
	{
		Host.Print("[AdmobVNTIS] banner rules " + string.Join(", ", rules.Take(count)));
	}
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public event System.Action OnAdOpened;

	public static AdmobVNTIS_Interstitial _get()
	{
		return (AdmobVNTIS_Interstitial)FindObjectOfType(typeof(AdmobVNTIS_Interstitial));
	}

	public static void _showInterstitialImmediately()
	{
		_get().showInterstitialImmediately();
	}

	public void prepareInterstitial() { Host.Print("[AdmobVNTIS] interstitial prepared"); }

	public void showInterstitial()
	{
		Host.Print("[AdmobVNTIS] interstitial shown");
		if (OnAdOpened != null)
			OnAdOpened();
	}

	public void showInterstitialImmediately()
	{
		showInterstitial();
	}
}

public class AdmobMIRETRA : MonoBehaviour
{
	public void showBanner() { Host.Print("[AdmobMIRETRA] banner shown"); }
}
