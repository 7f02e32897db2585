using System.Collections.Generic;
using IceEngine.Interfaces;

namespace IceEngine.Patterns {
	/// Hears the notifications it lists and acts on its scene's dialogs.
	public class Mediator {
		public virtual string MediatorName { get { return GetType().Name; } }
		/// Called when the facade registers it.
		public virtual void OnRegister() {
		}
		public virtual IList<int> ListNotificationInterests() {
			return new List<int>();
		}
		public virtual void HandleNotification(INotification notification) {
		}
	}
}
