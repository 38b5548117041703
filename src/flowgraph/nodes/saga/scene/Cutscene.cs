/*
 * Flowgraph node that routes a scene change through a cutscene. It resolves nextSceneId to a scene
 * name through the matching SceneIDs field. It then packs that name, the data input and
 * cutsceneName into a SceneCutsceneData and switches asynchronously to the Cutscene scene with it.
 * An unknown nextSceneId fires OnSceneNotFound.
 */
using UnityEngine;
using System.Reflection;

namespace flowgraph.nodes.saga.scene
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphInput("data", AnchorType.Other), FlowgraphOutput("OnSceneNotFound", AnchorType.Event)]
	public class Cutscene : Node 
	{
		public string cutsceneName;
		public ESceneIDs nextSceneId;
		
		public Cutscene () { }

		public void Sync() {
			FieldInfo info = typeof(SceneIDs).GetField(nextSceneId.ToString(), BindingFlags.Static | BindingFlags.Public);
			if(info != null) {
				string value =  (string)info.GetValue(null);
				SceneCutscene.SceneCutsceneData csData = new SceneCutscene.SceneCutsceneData();
				csData.nextSceneName = value;
				csData.nextSceneData = getInputValue("data");
				csData.cutsceneName = cutsceneName;
				
				SceneManager.sharedManager.changeSceneAsync(SceneIDs.Cutscene, csData);
			} else {
				SyncVia("OnSceneNotFound");
			}
		}
	}
}
