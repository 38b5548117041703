using UnityEngine;
namespace flowgraph.nodes.saga.tutorial
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnActive", AnchorType.Event), FlowgraphOutput("OnInactive", AnchorType.Event)]
	public class CheckTutorialState : Node 
	{
		public TutorialStep from;
		public TutorialStep to;
		
		public CheckTutorialState () { }
		
		private  bool containsStep (TutorialStep s0)
		{
			int step0 = (int)s0;
			
			return (step0 >= (int)from && step0 <= (int)to); 
		}
		
		public void Sync() 
		{
			GameConsole.LogFormat("Current tutorial step: {0}", TutorialManager.Instance.CurrentStep);
			
			if (containsStep(TutorialManager.Instance.CurrentStep))
			{
				SyncVia("OnActive");
			}
			else
			{
				SyncVia("OnInactive");
			}
		}
	}
}
