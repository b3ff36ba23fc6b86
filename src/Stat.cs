/// <summary>
/// Play time of the current round, in whole seconds; the round's manager counts it up and
/// GameOver saves and clears it.
/// </summary>
public class Stat {
	public static int secondsPlayed;
}
