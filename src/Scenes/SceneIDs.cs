// The names of the game's scenes.
public static class SceneIDs
{
	/// <summary>
	/// Passed to Application.LoadLevel, so each must match a level name in the build.
	/// </summary>
	public const string Intro = "Intro";
	public const string Login = "Login";
	public const string Map = "Map";
	public const string Battle = "Battle";
	public const string Cutscene = "Cutscene";
}
