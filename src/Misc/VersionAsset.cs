using UnityEngine;

// The build's version, shipped with the game as Resources/version.json.
public class VersionAsset : ScriptableObject
{
	/// <summary>
	/// BuildVersion reads these as Major.Minor.Build, for example 1.4.37.
	/// </summary>
	public int MajorVersion;
	public int MinorVersion;
	public int Build;
}
