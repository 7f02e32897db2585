/*
 * Pause dialog whose buttons slide in from the left with a stagger on Show and slide out one by
 * one on Hide, with the last one removing the dialog when its tween ends. Showing it sets the
 * global pause flag.
 */
using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceMessage;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IceUnit;
using GoKit;


public class PauseDlg : BasePopupUI
{
	public List<Transform> btns;
	private List<Vector3> originPositions;
	void Awake()
	{
		// Starts disabled and sets addShowList false before any Show.
		this.enabled = false;
		addShowList = false;
	}
	protected override bool selfEnabled {
		// Reports the GameObject's active state instead of the base value.
		get { return this.gameObject.active; }
		set { base.selfEnabled = value; }
	}
	#region extends

	public override void Show()
	{
		Global.m_gamePause=true;
		
		// Rest positions are captured only on the first Show, so the buttons must be at rest then;
		// later shows reuse them.
		if(originPositions==null)
		{
			originPositions = new List<Vector3>();
			foreach(Transform t in btns)
			{
				originPositions.Add(t.position);
			}
		}
		int i = 0;
		Go.killAllTweensWithTarget(transform);
		foreach(Transform t in btns)
		{
			Vector3 v = originPositions[i];
			// Button i starts 1000+500*i units to the left and takes 0.3+0.1*i s to return, e.g.
			// the third button starts 2000 left and takes 0.5 s.
			v.x-= 1000+500*i;
			t.position = v;
			Go.to(t, 0.3f+0.1f*i, new GoTweenConfig().position(originPositions[i]));
			i++;
		}
		base.Show();
		transform.FindChild("SoundBtn").GetComponent<SoundButton>().soundOff = LocalDB.soundOff;
	}
	
	public override void Hide()
	{
		// Unity cannot start a coroutine on an inactive object, so hiding an already inactive
		// dialog does nothing.
		if(this.gameObject.active)
			StartCoroutine(_Hide());
	}
	
	protected override void _OnBackCommand()
	{
		
	}
	
	#endregion
	
	
	#region UI message_handlers
	private IEnumerator _Hide()
	{
		int i = 0;
		foreach(Transform trans in btns)
		{
			Vector3 pos = originPositions[i];
			pos.x -= 1000;
			// Only the last button's tween removes the dialog; with an empty btns list RemoveSelf
			// is never called.
			if(i == btns.Count-1)
			{
				Go.to(trans, 0.2f, new GoTweenConfig().position(pos).onComplete(c=>RemoveSelf()));
				Debug.Log(i);
			}
			else
				Go.to(trans, 0.2f, new GoTweenConfig().position(pos));
			// Each following button leaves 0.1 s after the one before it.
			yield return new WaitForSeconds(0.1f);
			
			i++;
		}
	}
	
	private void OnClick()
	{
		IFacade facade = Facade.Instance;
		facade.SendNotification(Cmd.PLAY, Global.AU_MAIN.click);
		
		GameObject obj = UICamera.lastHit.collider.gameObject;
		switch(obj.name)
		{
		case "Continue":
			Hide();
			facade.SendNotification(Cmd.RESUME);
			break;
		case "Menu":
			transform.parent.gameObject.SetActiveRecursively(false);
			facade.SendNotification(Cmd.MENU);
			break;
		case "Restart":
			Hide();
			facade.SendNotification(Cmd.RESTART);
			break;
		}
	}
	#endregion
}
