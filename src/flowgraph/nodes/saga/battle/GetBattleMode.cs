/*
 * Decides which battle mode applies and branches on it. The battleInfo input is used if present;
 * otherwise the controller's current battle is used. Whichever was chosen, even null, is written
 * to the battleInfo output before branching. PVE, PVA and PVP each fire their own event, and any
 * other mode or missing info fires OnError.
 */
using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphInput(@"battleInfo", AnchorType.Other)]
    [FlowgraphOutput(@"OnPVA", AnchorType.Event)]
    [FlowgraphOutput(@"OnPVE", AnchorType.Event)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"OnPVP", AnchorType.Event)]
    [FlowgraphOutput(@"battleInfo", AnchorType.Other)]
    [FlowgraphOutput(@"OnError", AnchorType.Event)]
    [FlowgraphNode("Get battle mode")]
    public class GetBattleMode : Node
    {
        public GetBattleMode()
        {
            
        }
        public void Sync()
        {
            BattleInfo battleInfo = getInputValue("battleInfo", null) as BattleInfo;
            if (battleInfo == null)
                battleInfo = BattleController.Instance.battle;
            // This is written before the null check, so the output reflects the info that was
            // actually used, even when it is null.
            setValue("battleInfo", battleInfo);

            if (battleInfo != null)
            {
                GameConsole.Log("Battle Info Mode: " + battleInfo.mode.ToString());
                if(battleInfo.mode == BattleMode.PVE)
                     SyncVia(@"OnPVE");
                else if(battleInfo.mode == BattleMode.PVA)
                    SyncVia(@"OnPVA");
                else if (battleInfo.mode == BattleMode.PVP)
                    SyncVia(@"OnPVP");
                else
                    SyncVia(@"OnError");
            }
            else
            {
                SyncVia(@"OnError");
            }
        }
	}
}
