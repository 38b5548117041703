// The battle scene (BattleScene) as the nodes that leave it know it.
public class SceneBattle : BattleScene
{
	public enum ExitMode { HARD }

	public static SceneBattle self { get; private set; }

	public override void init()
	{
		// Set before base.init, so self is already there while the battle info is handed over.
		self = this;
		base.init();
	}

	// Back to the map at once.
	public void Exit(SceneBattle.ExitMode mode)
	{
		SceneManager.sharedManager.changeScene(SceneIDs.Map);
	}
}
