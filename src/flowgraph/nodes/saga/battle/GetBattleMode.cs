using Saga.Common;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphInput(@"battleInfo", (AnchorType) 7)]
    [FlowgraphOutput(@"OnPVA", (AnchorType) 2)]
    [FlowgraphOutput(@"OnPVE", (AnchorType) 2)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"OnPVP", (AnchorType) 2)]
    [FlowgraphOutput(@"battleInfo", (AnchorType) 7)]
    [FlowgraphOutput(@"OnError", (AnchorType) 2)]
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
