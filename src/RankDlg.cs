using IceEngine.Patterns;
using IceMessage;
using UnityEngine;

/// The ranking: the saved scores, best first.
public class RankDlg : BaseUI {
	#region extends
	public override void Show() {
		base.Show();
		string text = "";
		int i = 0;
		foreach (RankObj row in LocalDB.rankList) {
			text += (++i) + ". " + row.name + " " + row.score + "\n";
		}
		transform.FindChild("list").GetComponent<UILabel>().text = text;
	}
	protected override void _OnBackCommand() {
		base._OnBackCommand();
		Facade.Instance.SendNotification(Cmd.MENU);
	}
	#endregion
}
