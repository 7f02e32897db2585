// Stand-in for NGUI (not NGUI): the last tapped collider and the text label.
using UnityEngine;

/// What the player tapped last; host/ sets it.
public static class UICamera {
	public static RaycastHit lastHit;
}

public class UILabel : MonoBehaviour {
	public string text;
}
