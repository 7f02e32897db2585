using UnityEngine;

/// The cars of the selection screen, one shown at a time.
public class ShowCars {
	private Transform root;
	private Vector3 carPosition;
	public int idx;
	public ShowCars(Transform root, Vector3 carPosition) {
		this.root = root;
		this.carPosition = carPosition;
	}
	/// Shows car i, wrapped into the number of cars, at the car position.
	public void Show(int i) {
		root.gameObject.SetActiveRecursively(true);
		int count = root.childCount;
		idx = (i % count + count) % count;
		for (int c = 0; c < count; c++) {
			root.GetChild(c).gameObject.SetActiveRecursively(c == idx);
		}
		root.GetChild(idx).position = carPosition;
	}
	public void Hide() {
		root.gameObject.SetActiveRecursively(false);
	}
}
