using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in an empty world, in English, with the phone held still and a data folder of its own.
public abstract class World
{
	protected World()
	{
		Engine.Quit();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Application.systemLanguage = SystemLanguage.English;
		Input.acceleration = Scene.Still;
		Input.keysHeld.Clear();
		Screen.width = 360;
		Screen.height = 640;
	}

	protected static void Until(Func<bool> done)
	{
		for(int frame = 0; frame < 3000 && !done(); frame++)
			Engine.Step();
		Assert.True(done());
	}
}
