using UnityEngine;

namespace flowgraph.nodes.saga.ae
{
    [FlowgraphInput(@"Sync", (AnchorType) 0)]
    [FlowgraphOutput(@"Sync", (AnchorType) 0)]
    public class AEDeleteCurrentQuest : Node
    {
        public AEDeleteCurrentQuest()
        {
            
        }
        public void Sync()
        {
            UserPrefs.RemoveKey(UserPrefsKey.CURRENT_QUEST);
            SyncVia("Sync");
        }
	}
}
