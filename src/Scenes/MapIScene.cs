/*
 * When the map scene initializes, logs Utils.Miliseconds minus timeSinceStartLoadingMap, in
 * milliseconds.
 */
using ALTEVEL;

public class MapIScene : IScene
{
	public static long timeSinceStartLoadingMap { get; set; }

	public override void init()
	{
		base.init();
		GameConsole.LogFormat("Map loaded in {0} ms", Utils.Miliseconds - timeSinceStartLoadingMap);
	}
}
