// The host: tells the engine stand-in what the Intro and Login scenes hold, points the server stand-in at
// server/, loads Intro and ticks frames until the game asks for the Map scene.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

static class Program
{
	static string Folder([CallerFilePath] string file = "")
	{
		return Path.GetDirectoryName(file);
	}

	static int Main()
	{
		Environment.SetEnvironmentVariable("APP42_STANDIN", Path.Combine(Folder(), "server"));
		bool atMap = false;
		Engine.SceneLoader = name =>
		{
			Engine.UnloadScene();
			Console.WriteLine("[host] scene " + name);
			if (name == "Intro")
			{
				SceneIntro intro = new GameObject("SceneIntro").AddComponent<SceneIntro>();
				intro.timePerFrame = 1f;
				intro.frames = new[] { Frame("Logo", intro), Frame("Studio", intro) };
			}
			else if (name == "Login")
			{
				GameObject login = new GameObject("SceneLogin");
				login.AddComponent<SceneLogin>();
				login.AddComponent<LoginScene>();
			}
			else if (name == "Map")
			{
				atMap = true;
			}
		};
		Application.LoadLevel("Intro");
		for (int frame = 0; frame < 3000 && !atMap; frame++)
		{
			Engine.Tick(1f / 30);
		}
		Console.WriteLine(atMap ? "[host] the game asked for the Map scene" : "[host] the game did not reach the Map scene");
		return atMap ? 0 : 1;
	}

	static CanvasGroup Frame(string name, SceneIntro intro)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = intro.transform;
		CanvasGroup frame = go.AddComponent<CanvasGroup>();
		frame.alpha = 0;
		return frame;
	}
}
