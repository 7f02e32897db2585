using System.Collections.Generic;
using IceEngine.Interfaces;

namespace IceEngine.Patterns {
	/// Hands each notification to every registered mediator that lists its name.
	public class Facade : IFacade {
		static IFacade _instance;
		public static IFacade Instance {
			get {
				if (_instance == null) _instance = new Facade();
				return _instance;
			}
		}
		Dictionary<string, Mediator> mediators = new Dictionary<string, Mediator>();

		public void SendNotification(int name, object body = null) {
			INotification notification = new Notification(name, body);
			// A handler may remove mediators while it runs.
			foreach (Mediator mediator in new List<Mediator>(mediators.Values)) {
				if (mediator.ListNotificationInterests().Contains(name)) mediator.HandleNotification(notification);
			}
		}
		/// A mediator of the same name is replaced.
		public void RegisterMediator(Mediator mediator) {
			mediators[mediator.MediatorName] = mediator;
			mediator.OnRegister();
		}
		public void RemoveMediator(string mediatorName) {
			mediators.Remove(mediatorName);
		}
	}
}
