// The battle scene, run by its graph of battle nodes; the scene's data (a BattleInfo) goes to the BattleController beside it.
public class BattleScene : FlowgraphScene
{
	public override void init()
	{
		BattleInfo info = SceneManager.sharedManager.sceneData as BattleInfo;
		// Without a BattleInfo as scene data, the controller is left untouched.
		if (info != null)
			GetComponent<BattleController>().setBattleInfo(info, delegate { });
		base.init();
	}
}
