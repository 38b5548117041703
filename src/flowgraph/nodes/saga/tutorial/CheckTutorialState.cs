/*
 * Flowgraph node that logs the current tutorial step. It fires OnActive when the step lies within
 * the inclusive range from..to, otherwise OnInactive. If from is greater than to, no step can
 * match, so it always fires OnInactive.
 */
using UnityEngine;
namespace flowgraph.nodes.saga.tutorial
{
	[System.Serializable, FlowgraphInput("Sync", AnchorType.Default), FlowgraphOutput("OnActive", AnchorType.Event), FlowgraphOutput("OnInactive", AnchorType.Event)]
	public class CheckTutorialState : Node 
	{
		public TutorialStep from;
		public TutorialStep to;
		
		public CheckTutorialState () { }
		
		private  bool containsStep (TutorialStep step)
		{
			return (step >= from && step <= to); 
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
