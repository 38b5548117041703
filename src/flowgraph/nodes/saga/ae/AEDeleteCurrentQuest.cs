/*
 * Removes the saved current-quest entry from user preferences, then passes control straight on
 * through the Sync output.
 */
using UnityEngine;

namespace flowgraph.nodes.saga.ae
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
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
