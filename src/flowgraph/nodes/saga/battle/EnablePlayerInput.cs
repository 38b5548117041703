/*
 * Reactivates input layer 0 and passes control on through Sync. Once the tutorial has reached the
 * skill-event step, it also turns on the skill and skill-key controls of the battle panel.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    public class EnablePlayerInput : Node
    {
        public EnablePlayerInput()
        {

        }
        public void Sync()
        {
            InputLayers.setLayerActivity(0, true);

            // Before that tutorial step, only the input layer is restored and the skill controls
            // stay as they are.
            if (TutorialManager.Instance.CurrentStep >= TutorialStep.SHOW_SKILL_EVENT)
            {
                BattleController.Instance.battlePanel.setControlState(BattlePanel.BattlePanelControls.SKILLS, true, true);
                BattleController.Instance.battlePanel.setControlState(BattlePanel.BattlePanelControls.SKILLS_KEY, true, true);
            }

            SyncVia(@"Sync");
        }
	}
}
