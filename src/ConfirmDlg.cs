using IceEngine.Patterns;
using IceMessage;
using UnityEngine;

/// A dialog with a confirm and a cancel button; both close it, and so does the back key.
public class ConfirmDlg : BasePopupUI {
	#region extends
	protected virtual void OnConfirm() {
		Hide();
	}
	protected virtual void OnCancel() {
		Hide();
	}
	public virtual void OnBtnClick() {
		Facade.Instance.SendNotification(Cmd.PLAY, Global.AU_MAIN.click);

		switch (UICamera.lastHit.collider.gameObject.name) {
		case "confirmBtn":
			OnConfirm();
			break;
		case "cancelBtn":
			OnCancel();
			break;
		}
	}
	protected override void _OnBackCommand() {
		OnCancel();
	}
	#endregion
}
