using UnityEngine;

/// The name field of the game-over panel.
public class SubmitScore {
	private Transform root;
	private UILabel label;
	public SubmitScore(Transform root) {
		this.root = root;
		label = root.FindChild("name").GetComponent<UILabel>();
	}
	public bool active {
		get { return root.gameObject.active; }
		set { root.gameObject.SetActiveRecursively(value); }
	}
	public string name {
		get { return label.text; }
	}
	/// Empties the field when the player starts typing.
	public void ClearEnterField() {
		label.text = "";
	}
}
