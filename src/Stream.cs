/// <summary>
/// The story video. main_menu_1.PlayVideo sets is_Playing_Video when the video frame opens.
/// </summary>
public class Stream
{
	public static bool is_Playing_Video = false;
}
