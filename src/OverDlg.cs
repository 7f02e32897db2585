/*
 * Game-over panel built on PauseDlg: Show shows an interstitial, drops the panel in from above and
 * only then runs the pause dialog's own Show, while a box pulses beside it. The panel slides
 * sideways by half its width to reveal the score-submit view, and Commit stores the entered name
 * with the current game score.
 */
using UnityEngine;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceMessage;
using GoKit;

public class OverDlg : PauseDlg
{
	private HighScore high;
	private SubmitScore submit;
	private Transform panel;
	private float panelWidth;
	private Transform Box;
	#region extends
	
	public override void Show()
	{
		UnityFacade.instance().showInterstitial();
		background.active = true;
		// Child lookups and the HighScore and SubmitScore wrappers are made once, on the first
		// Show; the panel width is measured from its BoxCollider once the panel is active.
		if(panel==null)
		{
			panel = transform.Find("Panel");
			high = new HighScore(panel.Find("HighScore"));
			submit = new SubmitScore(panel.Find("SubmitScore"));
			Box=panel.Find("Box");
		}
		panel.gameObject.active = true;
		if(panelWidth<=0) panelWidth = panel.GetComponent<BoxCollider>().bounds.size.x;
		
		HideSubmit();
		high.active = true;
		
		// The panel starts 1400 units up and bounces to the origin in 0.3 s; base.Show, which
		// pauses the game and slides in the buttons, waits for that tween to finish.
		panel.position = new Vector3(0,1400,0);
		Go.to(panel, 0.3f, new GoTweenConfig()
				.position(Vector3.zero)
				.setEaseType(GoEaseType.BackOut)
				.onComplete(c=>{
			base.Show();
		}));
		ShowBoxAnim();
	}
	public override void Hide()
	{
		Go.killAllTweensWithTarget(Box);
		Go.to(panel, 0.3f, new GoTweenConfig().position(new Vector3(0,1400,0)));
		base.Hide();
	}
	public void ShowBoxAnim(){
		Box.gameObject.active = true;
		// Scales the box between heights 90 and 110 every 0.3 s and restarts itself while the
		// background stays active; once it is inactive the cycle ends with the box hidden.
		Box.scaleTo(0.3f, new Vector3(100,90,1)).setOnCompleteHandler(c=>{
			if(this.background.active){
				Box.scaleTo(0.3f, new Vector3(100, 110, 0)).setOnCompleteHandler(cc=>{
					ShowBoxAnim();
					});			
			}else{
				Box.gameObject.active=false;
			}
		});
	}
	protected override void _OnBackCommand()
	{
		// Back closes the submit view first if it is open; otherwise it asks for the menu.
		if(submit.active)
		{
			HideSubmit();
		}
		else
		{
			Facade.Instance.SendNotification(Cmd.MENU);
		}
	}
	public bool isShow(){
		return base.gameObject && base.gameObject.active;
	}
	#endregion
	
	private void OnClick(){
		IFacade facade = Facade.Instance;
		facade.SendNotification(Cmd.PLAY, Global.AU_MAIN.click);
		
		GameObject obj = UICamera.lastHit.collider.gameObject;
		switch(obj.name)
		{
		case "Menu":
			Hide();
			facade.SendNotification(Cmd.MENU);
			break;
		case "Restart":
			transform.parent.gameObject.SetActiveRecursively(false);
			facade.SendNotification(Cmd.RESTART);
			break;
		case "Submit":
			ShowSubmit();
			break;
		case "Yes":
			Commit();
			break;
		case "No":
			HideSubmit();
			break;
		}
	}
	private void OnStartEnter() {
		submit.ClearEnterField();
	}
	private void ShowSubmit()
	{
		submit.active = true;
		// Shifting left by half the panel width, e.g. to -400 for an 800-wide panel, brings the
		// submit view into place.
		Go.to(panel, 0.3f, new GoTweenConfig().position(new Vector3(-panelWidth*0.5f,0,0)));
	}
	private void HideSubmit()
	{
		Go.to(panel, 0.3f, new GoTweenConfig().position(Vector3.zero)).
			setOnCompleteHandler(c=>{
					// submit stays active until the slide back has finished.
					submit.active = false;});
	}
	private void Commit()
	{
		HideSubmit();
		string name = submit.name;
		// A null, empty or ENTER_NAME name is saved as Player1.
		LocalDB.addScore((name==null||name == "ENTER_NAME"||name == string.Empty)?"Player1":name, GameUI.instance.score);
	}
}
