/// One entry of the ranking.
public class RankObj {
	public string name;
	public int score;
}
