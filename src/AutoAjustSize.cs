using UnityEngine;

/// Scales its transform by the screen's aspect against the aspect it was laid out for.
public class AutoAjustSize : MonoBehaviour {
	public float width = 800;
	public float height = 480;
	public void AjustSize() {
		transform.localScale = transform.localScale * ((float)Screen.width / Screen.height / (width / height));
	}
}
