/*
 * Flowgraph node that resolves sceneId to a scene name through the SceneIDs field of the same
 * name. It changes scene asynchronously and passes the data input to changeSceneAsync. An
 * unmatched name fires OnSceneNotFound.
 */
using UnityEngine;
using System.Reflection;

namespace flowgraph.nodes.saga.scene
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphInput("data", AnchorType.Other), FlowgraphOutput("OnSceneNotFound", AnchorType.Event)]
	public class ChangeSceneEx : Node 
	{
		public ESceneIDs sceneId;
		
		public ChangeSceneEx () { }

		public void Sync() {
			FieldInfo info = typeof(SceneIDs).GetField(sceneId.ToString(), BindingFlags.Static | BindingFlags.Public);
			if(info != null) {
				string value =  (string)info.GetValue(null);
				SceneManager.sharedManager.changeSceneAsync(value, getInputValue("data"));
			} else {
				SyncVia("OnSceneNotFound");
			}
		}
	}
}
