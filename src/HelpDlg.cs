using IceEngine.Patterns;
using IceMessage;

/// How to play.
public class HelpDlg : BaseUI {
	#region extends
	protected override void _OnBackCommand() {
		base._OnBackCommand();
		Facade.Instance.SendNotification(Cmd.MENU);
	}
	#endregion
}
