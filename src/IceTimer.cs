using System;
using UnityEngine;

/// Calls onTick every interval seconds, at most once a frame, count times, then onComplete.
public class IceTimer : MonoBehaviour {
	float interval;
	float time;
	int count;
	Action onTick;
	Action onComplete;

	/// keep makes the timer outlive scene loads.
	public static void Start(float interval, int count, Action onTick, Action onComplete, bool keep = false) {
		GameObject go = new GameObject("IceTimer");
		IceTimer timer = go.AddComponent<IceTimer>();
		timer.interval = interval;
		timer.count = count;
		timer.onTick = onTick;
		timer.onComplete = onComplete;
		if (keep) DontDestroyOnLoad(go);
	}
	#region extends
	void Update() {
		time += Time.deltaTime;
		if (time < interval) return;
		time -= interval;
		if (onTick != null) onTick();
		if (--count > 0) return;
		if (onComplete != null) onComplete();
		Destroy(gameObject);
	}
	#endregion
}
