using IceEngine.Patterns;
using UnityEngine;

/// The race's UI: holds the round's score and registers the game scene's mediator.
public class GameUI : MonoBehaviour {
	public static GameUI instance;
	/// Set by the race.
	public int score;
	#region extends
	void Awake() {
		instance = this;
	}
	void Start() {
		Global.m_gamePause = false;
		Facade.Instance.RegisterMediator(new GameMediator());
	}
	#endregion
}
