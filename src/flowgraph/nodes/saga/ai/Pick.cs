/*
 * Takes the first entry of the incoming characters collection as the chosen character and fires
 * OnValid. If the input is missing, is not a BattleSlots, or is empty, it fires OnInvalid and
 * leaves character unset.
 */
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"character", AnchorType.Other)]
    [FlowgraphInput(@"characters", AnchorType.Array)]
    [FlowgraphOutput(@"OnValid", AnchorType.Event)]
    [FlowgraphOutput(@"OnInvalid", AnchorType.Event)]
    public class Pick : Node
    {
        public Pick()
        {

        }
        public void Sync()
        {
            BattleSlots characters = getInputValue("characters", null) as BattleSlots;
            // The as cast turns an input of any other type into null, so this one check also
            // rejects mistyped input.
            if (characters == null || characters.Count == 0)
            {
                SyncVia(@"OnInvalid");
                return;
            }
            setValue("character", characters[0]);
            SyncVia(@"OnValid");
        }
	}
}
