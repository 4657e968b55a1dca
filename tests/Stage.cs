using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a scene on the engine stand-in, as a scene file would hold it, and plays it frame by frame.
static class Stage
{
	public static void Load(Action build)
	{
		Screen.width = 1280;
		Screen.height = 720;
		Time.timeScale = 1;
		Input.mouseHeld = false;
		Input.fingers.Clear();
		Application.levels[100] = build;
		Application.LoadLevel(100);
		PlayerLoop.Frame();
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++) PlayerLoop.Frame();
	}
}
