/*
 * Quit confirmation: confirm only closes the dialog, exit quits the application, and cancel falls
 * to ConfirmDlg's OnCancel; each click first plays the click sound.
 */
using IceEngine.Patterns;
using IceMessage;
using UnityEngine;
using IceUnit;


public class QuitDlg : ConfirmDlg
{
	#region extends
	protected override void OnConfirm()
	{
		Hide();
	}
	protected void OnExit()
	{
		Application.Quit();
	}
	public override void OnBtnClick()
	{
		Facade.Instance.SendNotification(Cmd.PLAY, Global.AU_MAIN.click);
		
		GameObject obj = UICamera.lastHit.collider.gameObject;

		switch(obj.name)
		{
		case "confirmBtn":
			OnConfirm();
			break;
		case "cancelBtn":
			OnCancel();
			break;
		case "exitBtn":
			OnExit();
			break;
		}
		
	}
	#endregion
}
