namespace IceMessage {
	/// The notifications that the dialogs send.
	public static class Cmd {
		public const int PLAY = 1;
		public const int PLAY_Loop = 2;
		public const int MENU = 3;
		public const int HIDE_MENU = 4;
		public const int HELP = 5;
		public const int HIDE_HELP = 6;
		public const int SELECT = 7;
		public const int HIDE_SELECT = 8;
		public const int SHOW_NotEnoughGold = 9;
		public const int BACK_STACK = 10;
		public const int SOUND = 11;
		public const int LOAD_GAME = 12;
		public const int QUIT = 13;
		public const int RANK = 14;
		public const int RATE = 15;
		public const int RESUME = 16;
		public const int RESTART = 17;
	}
}
