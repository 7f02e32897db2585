/*
 * Mediator that owns the menu and popup dialogs: OnRegister finds them by fixed scene paths and
 * hides all but the main menu and the loader, and HandleNotification maps each Cmd to a show,
 * hide, sound or scene-load action. The notification body is read per command as an audio id, a
 * sound-off flag, a scene name or the GameObject a popup is shown on.
 */
using System.Collections.Generic;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceMessage;
using UnityEngine;


public class UIMediator : Mediator
{
	private IceAudio audio;
	private Loading loading;
	private RankDlg rank;
	private SelectCarDlg selectCar;
	private HelpDlg help;
	private MainMenu main;
	private NotEnoughGoldDlg notEnoughGoldDlg;
	private QuitDlg quitDlg;
	private RateDlg rateDlg;
	public override void OnRegister ()
	{
		Transform anchor = GameObject.Find("/UIRoot/Camera/Anchor").transform;
		Transform trans = anchor.FindChild("MainUI");
		main = trans.FindChild("MainMenu").GetComponent<MainMenu>();
		help = trans.FindChild("HelpDlg").GetComponent<HelpDlg>();
		rank = trans.FindChild("RankDlg").GetComponent<RankDlg>();
		selectCar = trans.FindChild("SelectCarDlg").GetComponent<SelectCarDlg>();
		
		trans = GameObject.Find("/Popup/Camera/Anchor/Panel").transform;
		loading = trans.FindChild("Loading").GetComponent<Loading>();
		quitDlg = trans.FindChild("QuitDlg").GetComponent<QuitDlg>();
		notEnoughGoldDlg = trans.FindChild("NotEnoughGoldDlg").GetComponent<NotEnoughGoldDlg>();
		rateDlg=trans.FindChild("RateDlg").GetComponent<RateDlg>();
		
		// Every dialog except the main menu and the loader starts removed.
		help.RemoveSelf();
		rank.RemoveSelf();
		selectCar.RemoveSelf();
		quitDlg.RemoveSelf();
		notEnoughGoldDlg.RemoveSelf();
		rateDlg.RemoveSelf();
		
		GameObject.Find("/UIRoot").transform.FindChild("ShowCars").gameObject.SetActiveRecursively(false);
		
		// The audio object may be missing, so the sound handlers check for null.
		audio = GameObject.FindObjectOfType(typeof(IceAudio)) as IceAudio;
	}
	public override IList<int> ListNotificationInterests ()
	{
		IList<int> list = new List<int>();
		list.Add(Cmd.PLAY);
		list.Add(Cmd.PLAY_Loop);
		list.Add(Cmd.MENU);
		list.Add(Cmd.HIDE_MENU);
		list.Add(Cmd.HELP);
		list.Add(Cmd.HIDE_HELP);
		list.Add(Cmd.SELECT);
		list.Add(Cmd.HIDE_SELECT);
		list.Add(Cmd.SHOW_NotEnoughGold);
		list.Add(Cmd.BACK_STACK);
		list.Add(Cmd.SOUND);
		list.Add(Cmd.LOAD_GAME);
		list.Add(Cmd.QUIT);
		list.Add(Cmd.RANK);
		list.Add(Cmd.RATE);
		return list;
	}
	public override void HandleNotification (INotification notification)
	{
		object obj = notification.Body;
		switch(notification.Name)
		{
		case Cmd.PLAY:
			// The body must be an int clip id here; any other type throws on the cast.
			if(audio!=null)
				audio.Play((int)obj, false, 1,1, AudioRolloffMode.Linear, 0);
			break;
		case Cmd.PLAY_Loop:
			if(audio!=null)
				audio.Play((int)obj, true, 1,1, AudioRolloffMode.Linear, 0);
			break;
		case Cmd.MENU:
			main.Show();
			break;
		case Cmd.HIDE_MENU:
			main.Hide();
			break;
		case Cmd.HELP:
			help.Show();
			break;
		case Cmd.HIDE_HELP:
			help.Hide();
			break;
		case Cmd.SELECT:
			selectCar.Show();
			break;
		case Cmd.HIDE_SELECT:
			selectCar.Hide();
			break;
		case Cmd.SOUND:
			if(audio!=null)
				audio.SoundOff = (bool)obj;
			break;
		case Cmd.LOAD_GAME:
			selectCar.Hide();
			// The mediator removes itself before loading, so it receives no further notifications.
			Facade.Instance.RemoveMediator(MediatorName);
			loading.Load(obj.ToString());
			break;
		case Cmd.RANK:
			rank.Show();
			break;
		case Cmd.SHOW_NotEnoughGold:
			notEnoughGoldDlg.ShowOn(obj as GameObject);
			break;
		case Cmd.QUIT:
			// As on the first menu start, there is a 3-in-10 chance of an interstitial before
			// quitting.
			if(Random.Range(0,10)<3){
				UnityFacade.instance().showInterstitial();
			}
			UnityFacade.instance().quit();
			break;
		case Cmd.RATE:
			rateDlg.ShowOn(obj as GameObject);
			break;
		}
	}
}
