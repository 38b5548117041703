public static class SceneIDs
{
	public const string Cutscene = default;
	public const string Login = default;
}
