/// Tells the player that the car costs more gold than they have.
public class NotEnoughGoldDlg : ConfirmDlg {
}
