using System.Collections.Generic;
using UnityEngine;

/// The game-over scores: this round's and the best saved one.
public class HighScore {
	private Transform root;
	public HighScore(Transform root) {
		this.root = root;
	}
	public bool active {
		set {
			root.gameObject.SetActiveRecursively(value);
			List<RankObj> list = LocalDB.rankList;
			root.FindChild("score").GetComponent<UILabel>().text = GameUI.instance.score + "";
			root.FindChild("best").GetComponent<UILabel>().text = (list.Count > 0 ? list[0].score : 0) + "";
		}
	}
}
