using UnityEngine;

/// A dialog over another UI, with a background that is shown and hidden with it.
public class BasePopupUI : BaseUI {
	public GameObject background;
	protected override bool selfEnabled {
		get { return base.selfEnabled; }
		set {
			base.selfEnabled = value;
			background.SetActiveRecursively(value);
		}
	}
	#region extends
	/// The owner stays shown beneath; the popup, newest in the show list, takes the back key.
	public void ShowOn(GameObject owner) {
		Show();
	}
	#endregion
}
