using UnityEngine;
using flowgraph;

// A scene run by its graph: started on initDelayed, updated each frame, and told the scene's events.
public class FlowgraphScene : IScene
{
	public Graph graph = new Graph();

	public override void initDelayed()
	{
		base.initDelayed();
		// The graph starts at its "Sync" entry once, when SceneManager calls initDelayed.
		graph.startGraph("Sync");
	}

	public override void update()
	{
		base.update();
		// Graph time advances by the frame's delta, and only once the scene is ready.
		graph.update(Time.deltaTime);
	}

	void OnEnable()
	{
		graph.sendEvent("OnEnable");
	}

	void OnDisable()
	{
		graph.sendEvent("OnDisable");
	}

	void OnApplicationQuit()
	{
		graph.sendEvent("OnQuit");
	}

	void OnApplicationPause(bool paused)
	{
		graph.sendEvent(paused ? "OnPause" : "OnResume");
	}
}
