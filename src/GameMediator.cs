using System.Collections.Generic;
using IceEngine.Interfaces;
using IceEngine.Patterns;
using IceMessage;
using UnityEngine;

/// The game scene's mediator: sound, resume, restart and the way back to the menu.
public class GameMediator : Mediator {
	private IceAudio audio;
	public override void OnRegister() {
		audio = GameObject.FindObjectOfType(typeof(IceAudio)) as IceAudio;
	}
	public override IList<int> ListNotificationInterests() {
		return new List<int> { Cmd.PLAY, Cmd.SOUND, Cmd.RESUME, Cmd.RESTART, Cmd.MENU };
	}
	public override void HandleNotification(INotification notification) {
		object obj = notification.Body;
		switch (notification.Name) {
		case Cmd.PLAY:
			if (audio != null)
				audio.Play((int)obj, false, 1, 1, AudioRolloffMode.Linear, 0);
			break;
		case Cmd.SOUND:
			if (audio != null)
				audio.SoundOff = (bool)obj;
			break;
		case Cmd.RESUME:
			Global.m_gamePause = false;
			break;
		case Cmd.RESTART:
			Load("Game");
			break;
		case Cmd.MENU:
			Load("Menu");
			break;
		}
	}
	/// Removes itself before loading, as UIMediator does.
	private void Load(string level) {
		Facade.Instance.RemoveMediator(MediatorName);
		Application.LoadLevel(level);
	}
}
