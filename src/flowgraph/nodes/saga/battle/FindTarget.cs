/*
 * On the first update after Sync, reads the caster from the Unit input and the skill from the
 * skill input, and asks the slots for the selected target. If one is found, it writes caster,
 * target and skill to the outputs and fires OnFound. A missing caster or no target fires
 * OnNotFound and writes nothing.
 */
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphInput(@"Unit", AnchorType.Other)]
    [FlowgraphInput(@"skill", AnchorType.Other)]
    [FlowgraphOutput(@"target", AnchorType.Other)]
    [FlowgraphOutput(@"caster", AnchorType.Other)]
    [FlowgraphOutput(@"skill", AnchorType.Other)]
    [FlowgraphOutput(@"OnFound", AnchorType.Event)]
    [FlowgraphOutput(@"OnNotFound", AnchorType.Event)]
    public class FindTarget : Node
    {
        public bool anyIfNone = true;

        public FindTarget()
        {

        }

        public void Sync()
        {
            start();
        }

        public override void update(float dt)
        {
            base.update(dt);
            if (!isRunning)
                return;

            // Ending up front means the lookup runs once per Sync, whichever branch is taken.
            end();

            BattleSlotBase caster = getInputValue("Unit",null) as BattleSlotBase;

            if (caster != null)
            {
                // The skill is passed through without a check, so a null skill still leads to
                // OnFound when a target exists.
                SkillInfo skill = getInputValue("skill", null) as SkillInfo;

                GameConsole.Log("FIND TARGET:");

                // The search runs on AllSlots directly, without the AllNotEmpty and Alive filters
                // that the other battle nodes apply first.
                BattleSlotBase target = BattleController.Instance.AllSlots.FindSelectedTarget(caster, anyIfNone);

                if (target != null)
                {
                    setValue("caster", caster);
                    setValue("target", target);
                    setValue("skill", skill);
                    SyncVia(@"OnFound");
                }
                else
                {
                    SyncVia(@"OnNotFound");
                }
            }
            else
            {
                // A missing or mistyped Unit input is logged as an error and then handled as not
                // found.
                GameConsole.LogError("GRAPH:FINDTARGET caster unit is null!");
                SyncVia(@"OnNotFound");
            }
        }
	}
}
