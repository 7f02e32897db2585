using IceEngine.Patterns;
using IceMessage;
using UnityEngine;

namespace IceUnit {
	/// The sound switch: shows its on or off child; a tap toggles it.
	public class SoundButton : MonoBehaviour {
		private bool _soundOff;
		public bool soundOff {
			get { return _soundOff; }
			set {
				_soundOff = value;
				transform.FindChild("on").gameObject.SetActiveRecursively(!value);
				transform.FindChild("off").gameObject.SetActiveRecursively(value);
			}
		}
		void OnClick() {
			soundOff = !soundOff;
			Facade.Instance.SendNotification(Cmd.SOUND, soundOff);
		}
	}
}
