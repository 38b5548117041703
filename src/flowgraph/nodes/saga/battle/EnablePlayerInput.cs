using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    public class EnablePlayerInput : Node
    {
        public EnablePlayerInput()
        {

        }
        public void Sync()
        {
            InputLayers.setLayerActivity(0, true);

            if (TutorialManager.Instance.CurrentStep >= TutorialStep.SHOW_SKILL_EVENT)
            {
                BattleController.Instance.battlePanel.setControlState(BattlePanel.BattlePanelControls.SKILLS, true, true);
                BattleController.Instance.battlePanel.setControlState(BattlePanel.BattlePanelControls.SKILLS_KEY, true, true);
            }

            SyncVia(@"Sync");
        }
	}
}
