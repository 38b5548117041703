/*
 * Holds flow until InternetChecker reports a connection. Sync starts the node, and each update
 * while running checks the flag, then ends the node and fires OnHaveInternet. There is no timeout,
 * so it can wait indefinitely.
 */
using System;
using flowgraph.nodes.data;
using UnityEngine;

namespace flowgraph.nodes.cloud
{
    [System.Serializable]
    [FlowgraphInput("Sync", AnchorType.Default)]
    [FlowgraphOutput("OnHaveInternet", AnchorType.Event)]
    public class WaitForInternet : Node
    {
        public void Sync()
        {
            this.start();
        }

        public override void update(float dt)
        {
            base.update(dt);

            if (isRunning)
            {
                if (InternetChecker.InternetAvaible)
                {
                    end();
                    SyncVia("OnHaveInternet");
                }
            }
        }

    }
}
