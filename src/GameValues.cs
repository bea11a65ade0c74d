/// <summary>
/// Holds static audio, quality and gameplay values shared between scenes.
/// </summary>
public static class GameValues
{
	public static int cash;

	public static bool enemyAlert;

	public static float SoundEffectsVolume = 1f;

	public static float MusicVolume = 1f;

	public static float GameQuality = 3f;
}
