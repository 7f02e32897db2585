/*
 * Drives the main menu: Start loads local data, registers UIMediator, sets the frame rate and
 * screen sleep, then slides the buttons in. Clicks are routed by the name of the collider UICamera
 * last hit and become notifications for the mediator. Static flags outlive re-showing the menu
 * within the process, so the launch interstitial roll and the hidden More Game button each stay
 * settled once decided.
 */
using System.Collections.Generic;
using UnityEngine;
using IceEngine.Patterns;
using IceMessage;
using GoKit;
using IceEngine.Interfaces;

public class MainMenu : BaseUI {
	private string[] btnNames = new string[]{"play","help","rank"};
	private List<Transform> btns;
	private Vector3 rotate = new Vector3(0, 0, -30);
	private Transform wheel;
	private static bool moreGameClicked = false;
	private static bool firstStart = true;

	/// <summary>
	/// Adds -30 degrees around z on every fixed step, so the wheel's spin speed follows the fixed
	/// timestep rather than the frame rate.
	/// </summary>
	void FixedUpdate() {
		if(wheel!=null) {
			wheel.localEulerAngles += rotate;
		}
	}
	private static void GetFreeCoin(int gold){
		// Zero or negative amounts are ignored; a positive amount is added to the stored gold and
		// saved at once.
		if(gold>0){
			LocalDB.gold+=gold;
			LocalDB.save();
		}
	}
	#region extends
	void Start() {
		LocalDB.Init();
		ClearShowList();
		Facade.Instance.RegisterMediator(new UIMediator());
		Application.targetFrameRate = 45;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		IceTimer.Start(0.5f,1,null,()=>{
			// firstStart is static, so the 3-in-10 interstitial roll (Range over the ints 0 to 9,
			// below 3) happens only on the first menu start of the process.
			if(firstStart) {
				firstStart = false;
				if(UnityEngine.Random.Range(0,10)<3) {
					UnityFacade.instance().showInterstitial();
				}
			}
			ShowBanner();
		});
		wheel = transform.FindChild("wheel");
		Transform t = transform.FindChild("free");
		if(t!=null) {
			Destroy(t.gameObject);
		}
		// Buttons are looked up once by the names in btnNames; a missing child would be stored as
		// null.
		if(btns==null) {
			t = transform;
			btns = new List<Transform>();
			foreach(string btnName in btnNames) {
				btns.Add(t.FindChild(btnName));
			}
		}
		Show();
	}
	void OnApplicationFocus(bool focus) {
		if(focus) {
			if(RateDlg.rating) {
				RateDlg.rating = false;
				// Focus returning more than 20 seconds after RateDlg opened the store counts as
				// rated, e.g. opened at 100 s and back at 125 s; IsRated then hides the rate
				// button in Show.
				if((Time.realtimeSinceStartup-RateDlg.startRateTime)>20) {
					PlayerPrefs.SetInt("IsRated", 1);
					PlayerPrefs.Save();
				}
			}
		}
	}
	protected override void _OnBackCommand() {
		Facade.Instance.SendNotification(Cmd.QUIT);
	}
	public void ShowBanner() {
		UnityFacade.instance().showBanner(UnityFacade.BannerPos.Middle_Bottom);
	}
	public override void Show()
	{
		base.Show();
		showBtns();
		ShowBanner();
		Transform t = transform.Find("rate");
		if(null!=t) {
			if(PlayerPrefs.GetInt("IsRated",0)>0) {
				t.gameObject.SetActiveRecursively(false);
			} else {
				t.gameObject.SetActiveRecursively(true);
			}
		}

		string moreUrl = UnityFacade.instance().getMoreUrl();
		// The More Game button shows only for a URL of at least 10 characters that differs from
		// the store URL RateDlg opens, and only until it has been clicked once.
		if(moreUrl == null || moreUrl.Length<10 || moreUrl.Equals("https://play.google.com/store/apps/details?id=YOUR_APP_ID")) {
			transform.Find("MoreGame").gameObject.SetActiveRecursively(false);
		} else {
			if(moreGameClicked) {
				transform.Find("MoreGame").gameObject.SetActiveRecursively(false);
			} else {
				transform.Find("MoreGame").gameObject.SetActiveRecursively(true);
			}
		}
	}
	void OnClick()
	{
		IFacade facade = Facade.Instance;
		facade.SendNotification(Cmd.PLAY, Global.AU_MAIN.click);
		
		GameObject obj = UICamera.lastHit.collider.gameObject;
		switch(obj.name)
		{
		// Play keeps the banner up, while help and rank hide it before leaving the menu.
		case "play":
			facade.SendNotification(Cmd.SELECT);
			ShowBanner();
			Hide();
			break;
		case "help":
			facade.SendNotification(Cmd.HELP);
			
			UnityFacade.instance().hideBanner();
			Hide();
			break;
		case "rank":
			facade.SendNotification(Cmd.RANK);
			
			UnityFacade.instance().hideBanner();
			
			Hide();
			break;
		case "rate":
			facade.SendNotification(Cmd.RATE, this.gameObject);
			break;
		case "MoreGame":
			// The static flag keeps the button hidden on every later Show in this process.
			moreGameClicked = true;
			transform.Find("MoreGame").gameObject.SetActiveRecursively(false);
			Application.OpenURL(UnityFacade.instance().getMoreUrl());
			break;
		}
	}
	void showBtns()
	{	
		Vector3 pos = Vector3.zero;
		int i = 0;
		foreach(Transform trans in btns)
		{
			pos = trans.position;
			// Even-indexed buttons start to the right at x=1500 and odd ones to the left at -1500,
			// so play and rank slide in from the right and help from the left, all easing to x=0
			// over 0.5 s.
			if(i%2==0)
				pos.x = 1500;
			else
				pos.x = -1500;
			trans.position = pos;
			pos.x = 0;
			Go.to(trans, 0.5f, new GoTweenConfig()
					.position(pos)
					.setEaseType(GoEaseType.CubicIn));
			i++;
		}
	}


	
	#endregion
}
