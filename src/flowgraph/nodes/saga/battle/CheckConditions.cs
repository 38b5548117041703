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
        public ActionConditionTrigger[] conditionsToCheck;

        private BattleSlots characters;
        private BattleSlots alive;
        private BattleSlots targets;
        private int targetIndex;
        private int targetCount;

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
            targetIndex = 0;
            targetCount = conditionsToCheck.Length;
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

            if (targetIndex < targetCount)
            {
                switch (conditionsToCheck[targetIndex])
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
                targetIndex++;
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
                return title;
            }
        }
        public override float GetProgress()
        {
            if (isRunning && targetCount > 0)
            {
                return Mathf.Clamp01((float)targetIndex / (float)targetCount);
            }
            return float.NegativeInfinity;
        }
	}
}
