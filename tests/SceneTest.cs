// Test helpers: every test starts on a fresh scene of the engine stand-in, and no two tests run at once.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest : IDisposable
{
	protected SceneTest() { Host.Reset(); }

	// A script that threw during a frame fails the test, as it would stop the job in the game.
	public virtual void Dispose() { Assert.Empty(Host.Errors); }

	protected static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}
