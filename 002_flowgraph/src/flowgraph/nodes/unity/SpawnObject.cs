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

    }

}
