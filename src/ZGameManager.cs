
/// <summary>
/// State handed from one scene to the next.
/// </summary>
public class ZGameManager
{
    // True when the solo mode was chosen in the menu.
    public static bool solo;
    // Scene index of the game last started: solo level N, two-player level N + 12.
    public static int level_played;
    // Score of the last solo game, or 1, 2 or 0 (player 1, player 2, draw) after a two-player game.
    public static int score_level;
}
