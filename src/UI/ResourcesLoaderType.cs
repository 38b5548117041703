// The folders of Resources the game loads pictures from.
public enum ResourcesLoaderType
{
	/// <summary>
	/// The member name is used as the folder, so renaming it changes the path.
	/// </summary>
	ThumbCharacters
}
