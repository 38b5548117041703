/*
 * Flowgraph node that turns its sceneId enum value into a scene name by reading the public static
 * string field of SceneIDs with the same name. For example, a value named Login reads
 * SceneIDs.Login. It then changes scene, asynchronously unless async is false. If no such field
 * exists it fires OnSceneNotFound; on success no output fires.
 */
using UnityEngine;
using System.Reflection;

namespace flowgraph.nodes.saga.scene
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnSceneNotFound", AnchorType.Event)]
	public class ChangeScene : Node 
	{
		public ESceneIDs sceneId;
		public bool async = true;
		
		public ChangeScene () { }

		public void Sync() {
			FieldInfo info = typeof(SceneIDs).GetField(sceneId.ToString(), BindingFlags.Static | BindingFlags.Public);
			if(info != null) {
				string value =  (string)info.GetValue(null);
				if(async) {
					SceneManager.sharedManager.changeSceneAsync(value);
				}else {
					SceneManager.sharedManager.changeScene(value);
				}
			} else {
				SyncVia("OnSceneNotFound");
			}
		}
	}
}
