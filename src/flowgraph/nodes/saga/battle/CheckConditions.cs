/*
 * Works through the configured condition triggers, one per update call, and asks the battle
 * conditions controller to run the matching check for each. Sync only starts the node. start()
 * resets the index and captures the controller and the entry count, and update does the work only
 * while the node is running. When every entry has been handled, the node ends and fires Sync.
 * GetProgress reports the share of entries processed so far.
 */
using Saga.Common;
using Saga.Common.AI;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [System.Serializable]
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphOutput(@"Sync", AnchorType.Default)]
    public class CheckConditions : Node
    {
        /// <summary>
        /// Entries are checked in array order. Duplicates run their check again, and any trigger
        /// outside the three handled cases just uses up one update.
        /// </summary>
        public ActionConditionTrigger[] conditionsToCheck;

        private BattleSlots characters;
        private BattleSlots alive;
        private BattleSlots targets;
        private int conditionIndex;
        private int conditionCount;

        private BattleConditionsController controller;


        public CheckConditions()
        {

        }

        public void Sync()
        {
            start();
        }

        public override void start()
        {
            base.start();
            controller = BattleController.Instance.conditions;
            conditionIndex = 0;
            // The entry count is read once here, at start, rather than on each update.
            conditionCount = conditionsToCheck.Length;
        }

        public override void end()
        {
            base.end();
        }

        public override void update(float dt)
        {
            base.update(dt);
            if (!isRunning)
                return;

            // With three entries, updates one to three run the checks, and the fourth update ends
            // the node and fires Sync. Sync therefore arrives one update after the last check.
            if (conditionIndex < conditionCount)
            {
                switch (conditionsToCheck[conditionIndex])
                {
                    case ActionConditionTrigger.ON_HEALTH:
                        controller.checkOnHealth();
                        break;
                    case ActionConditionTrigger.ON_START_WITH_FRIENDLY_TARGET:
                        controller.checkOnFriendlies();
                        break;
                    case ActionConditionTrigger.ON_START_WITH_ENEMY_TARGET:
                        controller.checkOnEnemies();
                        break;
                    default:
                        break;
                }
                conditionIndex++;
            }
            else
            {
                end();
                SyncVia(@"Sync");
            }
        }
        public override string Title
        {
            get
            {
                // Returns the stored title field directly, with nothing added.
                return title;
            }
        }
        public override float GetProgress()
        {
            // With zero entries this returns negative infinity even while running, which avoids
            // dividing by zero. For example, 1 of 4 processed gives 0.25.
            if (isRunning && conditionCount > 0)
            {
                return Mathf.Clamp01((float)conditionIndex / (float)conditionCount);
            }
            return float.NegativeInfinity;
        }
	}
}
