public class InputLayers
{
	public static void setLayerActivity(int layer, bool active) { }
}
