public class MapIScene : IScene
{
	public static long timeSinceStartLoadingMap { get; set; }
}
