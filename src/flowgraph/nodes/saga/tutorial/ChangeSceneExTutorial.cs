/*
 * Flowgraph node that changes scene after first calling R.ExitLoginScene with two by-ref locals
 * that start as null. If the returned name is set, the node goes to that scene with the returned
 * data. Otherwise it resolves sceneId through the matching SceneIDs field and uses the sceneData
 * input. In both paths the async flag picks changeSceneAsync or changeScene.
 */
using UnityEngine;
using System.Reflection;

namespace flowgraph.nodes.saga.tutorial
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphInput("sceneData", AnchorType.Other), FlowgraphOutput("Sync", AnchorType.Event)]
	public class ChangeSceneExTutorial : Node 
	{
		public ESceneIDs sceneId;
		public bool async = true;
		
		public ChangeSceneExTutorial () { }

		public void Sync() {
			string loginSceneName = null;
			object loginSceneData = null;
			R.ExitLoginScene(ref loginSceneName, ref loginSceneData);

			// If the by-ref name comes back null or empty, the node's own sceneId decides the
			// target. An unknown sceneId leaves the scene unchanged and fires nothing.
			if (string.IsNullOrEmpty(loginSceneName))
			{
				FieldInfo info = typeof(SceneIDs).GetField(sceneId.ToString(), BindingFlags.Static | BindingFlags.Public);
				if (info != null)
				{
					string value = (string)info.GetValue(null);
					
					object requestedSceneData = getInputValue("sceneData");
					if (async)
						SceneManager.sharedManager.changeSceneAsync(value, requestedSceneData);
					else
						SceneManager.sharedManager.changeScene(value, requestedSceneData);
				}
			}
			else
			{
				if (async)
					SceneManager.sharedManager.changeSceneAsync(loginSceneName, loginSceneData);
				else
					SceneManager.sharedManager.changeScene(loginSceneName, loginSceneData);
			}
		}
	}
}
