using System.Collections.Generic;

// Layers of the player's input (0: the battle's own) that can be switched off.
public class InputLayers
{
	/// <summary>
	/// Layers are active unless listed, so a layer never switched off counts as active.
	/// </summary>
	static readonly HashSet<int> inactive = new HashSet<int>();

	public static void setLayerActivity(int layer, bool active)
	{
		if (active)
			inactive.Remove(layer);
		else
			inactive.Add(layer);
	}

	public static bool isLayerActive(int layer)
	{
		return !inactive.Contains(layer);
	}
}
