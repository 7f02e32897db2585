using IceEngine.Interfaces;

namespace IceEngine.Patterns {
	public class Notification : INotification {
		public int Name { get; private set; }
		public object Body { get; private set; }
		public Notification(int name, object body) {
			Name = name;
			Body = body;
		}
	}
}
