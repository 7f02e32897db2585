namespace IceEngine.Interfaces {
	/// A command with its data, handed to the mediators that listen for it.
	public interface INotification {
		int Name { get; }
		object Body { get; }
	}
}
