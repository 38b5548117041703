/*
 * Runs a named server-side function through the App42 code service and routes the outcome into the
 * graph. Sync parses the "json" input, starts the node and passes itself to the service as the
 * callback. While the node is running, update counts elapsed time. Whichever comes first of
 * OnSuccess, OnException or reaching ConnectionTimeout ends the node and fires one output. Every
 * path checks isRunning, so a callback that arrives after the timeout is ignored.
 */
using System;
using SimpleJSON;
using flowgraph.nodes.data;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.avatar;
using com.shephertz.app42.paas.sdk.csharp.upload;
using com.shephertz.app42.paas.sdk.csharp.review;
using com.shephertz.app42.paas.sdk.csharp.shoppingcart;
using UnityEngine;

namespace flowgraph.nodes.cloud
{
    [System.Serializable]
    [FlowgraphNode("RunCode")]
    [FlowgraphInput("json", AnchorType.String)]
    [FlowgraphOutput("Result", AnchorType.Other)]
    [FlowgraphOutput("OnSuccess", AnchorType.Event)]
    [FlowgraphOutput("OnFailed", AnchorType.Event)]
    [FlowgraphInput("Sync", AnchorType.Default)]
    public class RunCode : Node, App42CallBack
    {
        public string Function;

        [NonSerialized]
        [HideInInspector]
        public float timeElapsed;

        public float ConnectionTimeout = 5f;

        public void Sync()
        {
            timeElapsed = 0;

            string jsonString = getInputString("json", "{}");
            // The parse result is cast with as, so a top-level array or any other non-object value
            // becomes null here.
            JSONClass json = JSON.Parse(jsonString) as JSONClass;

            this.start();

            App42Cloud.codeService.RunJavaCode(Function, json, this);
        }

        public override void update(float dt)
        {
            base.update(dt);

            if (isRunning)
            {
                timeElapsed += dt;

                // With the default 5 seconds and dt of 1/60, OnFailed fires on about the 300th
                // update.
                if (timeElapsed >= ConnectionTimeout)
                {
                    end();
                    SyncVia("OnFailed");
                }
            }
        }

        public override float GetProgress()
        {
            // Example: 2.5 seconds elapsed of a 5 second timeout gives 0.5.
            return Mathf.Clamp01(timeElapsed / ConnectionTimeout);
        }

        public void OnSuccess(object response)
        {
            if (isRunning)
            {
                // A null response leaves the node running, so the timeout in update later fires
                // OnFailed instead.
                if (response != null)
                {
                    setValue("Result", response);
                    end();
                    SyncVia("OnSuccess");
                }
            }
        }

        public void OnException(System.Exception exception)
        {
            if (isRunning)
            {
                end();
                SyncVia("OnFailed");
            }
        }

    }
}
