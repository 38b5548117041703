using UnityEngine;

public class VersionAsset : UnityEngine.Object
{
	public int Build { get; set; }
	public int MajorVersion { get; set; }
	public int MinorVersion { get; set; }
}
