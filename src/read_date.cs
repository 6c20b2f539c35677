/// <summary>
/// Release settings. dev_release makes the menu show the developer ad on return from a level.
/// </summary>
public class read_date
{
	public static bool dev_release = false;
}
