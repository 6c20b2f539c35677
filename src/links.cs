/// <summary>
/// Addresses opened by the menu and the game. Placeholders: set them to the store's pages.
/// </summary>
public static class links
{
	public static string more_games_link = "https://example.com/more-games";
	public static string rate_us_link = "https://example.com/rate";
	public static string fb_link = "https://example.com/facebook";
}
