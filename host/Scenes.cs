using System.Collections.Generic;
using UnityEngine;
using IceUnit;

/// Builds the scenes that Unity would load from its scene files: the objects, their components
/// and the wiring that src/ looks up.
public static class Scenes {
	public static void Menu() {
		GameObject ui = Path("UIRoot/Camera/Anchor/MainUI");
		GameObject main = Buttons(ui, "MainMenu", "play", "help", "rank", "rate", "MoreGame");
		Add(main, "wheel");
		main.AddComponent<MainMenu>();

		Label(Add(ui, "HelpDlg"), "text", "Tilt to steer, dodge the traffic, pick up gold.").transform.parent.gameObject.AddComponent<HelpDlg>();
		Label(Add(ui, "RankDlg"), "list", "").transform.parent.gameObject.AddComponent<RankDlg>();

		GameObject select = Buttons(ui, "SelectCarDlg", "LeftBtn", "RightBtn", "buyBtn", "backBtn", "playBtn");
		Label(select, "price", "");
		Label(select, "gold", "");
		Add(select, "lockMask");
		Add(select, "Box");
		Add(select, "car_position").transform.position = new Vector3(0, -60, 0);
		List<GameObject> lifes = new List<GameObject>();
		GameObject cars = Add(GameObject.Find("/UIRoot"), "ShowCars");
		cars.AddComponent<AutoAjustSize>();
		for (int i = 0; i < Global.CAR_PRICE.Length; i++) {
			Add(cars, "car" + i);
			lifes.Add(Label(select, "lifes" + i, "lifes " + (3 + i)).gameObject);
		}
		select.AddComponent<SelectCarDlg>().lifes = lifes;

		GameObject panel = Path("Popup/Camera/Anchor/Panel");
		GameObject loading = Add(panel, "Loading");
		Label(loading, "text", "Loading...");
		loading.AddComponent<Loading>();
		loading.SetActiveRecursively(false);
		Popup<QuitDlg>(panel, "QuitDlg", "confirmBtn", "cancelBtn", "exitBtn");
		Popup<NotEnoughGoldDlg>(panel, "NotEnoughGoldDlg", "confirmBtn", "cancelBtn");
		Popup<RateDlg>(panel, "RateDlg", "confirmBtn", "cancelBtn");
		Audio();
	}

	public static void Game() {
		Audio();
		Add(null, "GameUI").AddComponent<GameUI>();
		GameObject panel = Path("Popup/Camera/Anchor/Panel");
		PauseUI<PauseDlg>(panel, "PauseDlg", "Continue", "Restart", "Menu");
		OverDlg over = PauseUI<OverDlg>(panel, "OverDlg", "Submit", "Restart", "Menu");
		GameObject box = Add(over.gameObject, "Panel");
		box.AddComponent<BoxCollider>().size = new Vector3(800, 480, 0);
		GameObject high = Add(box, "HighScore");
		Label(high, "score", "");
		Label(high, "best", "");
		GameObject submit = Buttons(box, "SubmitScore", "Yes", "No");
		Label(submit, "name", "ENTER_NAME").gameObject.AddComponent<BoxCollider>();
		Add(box, "Box");
		over.gameObject.SetActiveRecursively(false);
	}

	static GameObject Add(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Path(string path) {
		GameObject go = null;
		foreach (string name in path.Split('/')) go = Add(go, name);
		return go;
	}

	/// An object with tappable children, stacked 100 apart.
	static GameObject Buttons(GameObject parent, string name, params string[] buttons) {
		GameObject go = Add(parent, name);
		for (int i = 0; i < buttons.Length; i++) {
			GameObject button = Add(go, buttons[i]);
			button.AddComponent<BoxCollider>();
			button.transform.position = new Vector3(0, 100 - 100 * i, 0);
		}
		return go;
	}

	static UILabel Label(GameObject parent, string name, string text) {
		UILabel label = Add(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static T Popup<T>(GameObject panel, string name, params string[] buttons) where T : BasePopupUI, new() {
		GameObject go = Buttons(panel, name, buttons);
		T dlg = go.AddComponent<T>();
		dlg.background = Add(go, "background");
		return dlg;
	}

	/// A pause-style popup whose buttons slide, with a sound switch; hidden until shown.
	static T PauseUI<T>(GameObject panel, string name, params string[] buttons) where T : PauseDlg, new() {
		T dlg = Popup<T>(panel, name, buttons);
		dlg.btns = new List<Transform>();
		foreach (string button in buttons) dlg.btns.Add(dlg.transform.Find(button));
		GameObject sound = Buttons(dlg.gameObject, "SoundBtn", "on", "off");
		sound.AddComponent<BoxCollider>();
		sound.AddComponent<SoundButton>();
		dlg.gameObject.SetActiveRecursively(false);
		return dlg;
	}

	static void Audio() {
		Add(null, "Audio").AddComponent<IceAudio>().clips = new AudioClip[] { new AudioClip { name = "click" } };
	}
}
