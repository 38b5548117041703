/*
 * Loads a prefab from the Resources path given on "Prefab", instantiates it, exposes the copy on
 * "Object" and fires OnSpawned. If nothing loads at that path, no output fires and the flow stops
 * here.
 */
using System;
using flowgraph;
using UnityEngine;

namespace flowgraph.nodes.unity {

    [FlowgraphNode("Spawn")]
    [FlowgraphInput("Sync", AnchorType.Default)]
    [FlowgraphInput("Prefab", AnchorType.String)]
    [FlowgraphOutput("Object", AnchorType.Other)]
    [FlowgraphOutput("OnSpawned", AnchorType.Event)]
    public class SpawnObject : Node {

        public SpawnObject()
        {
        }

        public void Sync()
        {
            GameObject prefab = Resources.Load<GameObject>(getInputString("Prefab", string.Empty));

            if (prefab != null)
            {
                setValue("Object", GameObject.Instantiate(prefab));
                SyncVia("OnSpawned");
            }
        }

    }

}
