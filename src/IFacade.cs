using IceEngine.Patterns;

namespace IceEngine.Interfaces {
	public interface IFacade {
		void SendNotification(int name, object body = null);
		void RegisterMediator(Mediator mediator);
		void RemoveMediator(string mediatorName);
	}
}
