/// Game-wide values.
public static class Global {
	/// Sound ids of the main scenes.
	public static class AU_MAIN {
		public const int click = 0;
	}
	/// The price of each car; car 0 is free and unlocked from the start.
	public static readonly int[] CAR_PRICE = { 0, 2000, 3000, 5000 };
	public static bool m_gamePause;
}
