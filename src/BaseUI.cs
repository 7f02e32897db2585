using System.Collections.Generic;
using UnityEngine;

/// A screen or dialog. Shown UIs are kept in a list; the back key goes to the newest still shown.
public class BaseUI : MonoBehaviour {
	private static List<BaseUI> showList = new List<BaseUI>();
	protected bool addShowList = true;

	protected virtual bool selfEnabled {
		get { return enabled; }
		set {
			enabled = value;
			gameObject.SetActiveRecursively(value);
		}
	}
	public static void ClearShowList() {
		showList.Clear();
	}
	/// The phone's back key.
	public static void OnBackCommand() {
		for (int i = showList.Count - 1; i >= 0; i--) {
			if (showList[i].selfEnabled) {
				showList[i]._OnBackCommand();
				return;
			}
		}
	}
	#region extends
	public virtual void Show() {
		selfEnabled = true;
		showList.Remove(this);
		if (addShowList) showList.Add(this);
	}
	public virtual void Hide() {
		RemoveSelf();
	}
	public void RemoveSelf() {
		showList.Remove(this);
		selfEnabled = false;
	}
	protected virtual void _OnBackCommand() {
		Hide();
	}
	#endregion
}
