/*
 * Narrows the incoming characters to those whose Relation equals the node's configured Relation.
 * It writes the narrowed set to the output of the same name, then fires OnFound if anything is
 * left and OnNotFound if nothing is.
 */
using Saga.Common.AI;
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.ai
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphInput(@"characters", AnchorType.Array)]
    [FlowgraphOutput(@"OnFound", AnchorType.Event)]
    [FlowgraphOutput(@"OnNotFound", AnchorType.Event)]
    [FlowgraphOutput(@"characters", AnchorType.Array)]
    public class RefineByRelation : Node
    {
        public Relation Relation;
        public RefineByRelation()
        {

        }
        public void Sync()
        {
            // A missing or mistyped input becomes an empty set, so the node still runs and reports
            // OnNotFound instead of throwing.
            BattleSlots characters = getInputValue("characters", null) as BattleSlots ?? new BattleSlots();
            characters = characters.Where(c => c.Relation == Relation);
            setValue("characters", characters);
            SyncVia(characters.Count > 0 ? "OnFound" : "OnNotFound");
        }

        public override string Title
        {
            get
            {
                // The title gets a colon and the configured relation added to it, for example the
                // base title followed by ":ENEMY".
                return base.Title + ":" + Relation.ToString();
            }
        }
	}
}
