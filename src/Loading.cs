using UnityEngine;

/// The loading screen.
public class Loading : MonoBehaviour {
	public void Load(string level) {
		gameObject.SetActiveRecursively(true);
		Application.LoadLevel(level);
	}
}
