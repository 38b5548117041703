// The battle scene (BattleScene) as the nodes that leave it know it.
public class SceneBattle : BattleScene
{
	public enum ExitMode { HARD, WIN }

	public static SceneBattle self { get; private set; }

	public override void init()
	{
		self = this;
		base.init();
	}

	// Back to the map: at once (HARD), or on the next frame after a won battle (WIN).
	public void Exit(SceneBattle.ExitMode mode)
	{
		if (mode == ExitMode.HARD)
			SceneManager.sharedManager.changeScene(SceneIDs.Map);
		else
			SceneManager.sharedManager.changeSceneAsync(SceneIDs.Map);
	}
}
