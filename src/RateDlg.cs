/*
 * Rate prompt whose static flag and timestamp let MainMenu.OnApplicationFocus judge, on return,
 * whether the player spent over 20 seconds in the store.
 */
using IceEngine.Patterns;
using IceMessage;
using UnityEngine;


public class RateDlg : ConfirmDlg
{
	public static float startRateTime = 0;
	#region extends
	public static bool rating=false;
	public override void Show()
	{
		base.Show();
		rating = false;
	}
	protected override void OnConfirm()
	{
		Hide();
		rating = true;
		startRateTime = Time.realtimeSinceStartup;
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
	}
	#endregion
	

}
