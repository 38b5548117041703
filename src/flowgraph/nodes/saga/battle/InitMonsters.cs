/*
 * Sets up the enemy side of the battle from a monster list, then continues through Sync. The
 * Monsters input is used if present. Otherwise the list comes from the current wave of the
 * controller's battle, and a log line names the first missing link in that chain.
 */
using Saga.Common;
using UnityEngine;

namespace flowgraph.nodes.saga.battle
{
    [FlowgraphInput(@"Sync", AnchorType.Default)]
    [FlowgraphInput(@"Monsters", AnchorType.Array)]
    [FlowgraphOutput(@"Sync", AnchorType.Event)]
    [FlowgraphNode("Init monsters")]
    public class InitMonsters : Node
    {
        public InitMonsters()
        {

        }
        public void Sync()
        {
            MonsterInfoList monsters = getInputValue("Monsters", null) as MonsterInfoList;

            // The fallback is checked in order: controller, then battle, then WaveInfo. A missing
            // step logs a message and leaves monsters null.
            if (monsters == null)
            {
                if (BattleController.Instance != null)
                {
                    if (BattleController.Instance.battle != null)
                    {
                        if (BattleController.Instance.battle.WaveInfo != null)
                        {
                            monsters = BattleController.Instance.battle.WaveInfo.Monsters;
                        }
                        else
                        {
                            Debug.Log("Battle info wave not initialized");
                        }
                    }
                    else
                    {
                        Debug.Log("Battle info not initialized");
                    }
                }
                else
                {
                    Debug.Log("Battle Controller not initialized");
                }
            }

            if (monsters == null)
                Debug.Log("First battle wave monsters are null!");

            // A null list still goes to InitializeEnemies. If the controller is missing or
            // initialization fails, an error is logged and the node returns without firing Sync.
            if (BattleController.Instance == null || !BattleController.Instance.InitializeEnemies(monsters))
            {
                Debug.LogError("Error initializing wave monsters!");
                return;
            }
            
            SyncVia(@"Sync");
        }
    }
}
