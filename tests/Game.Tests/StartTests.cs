/*
 * Checks that the Home and Main scenes each load from a fresh start and run three seconds without
 * errors.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData("Home")]
	[InlineData("Main")]
	public void EachSceneLoadsAndRuns(string scene)
	{
		Play.Start();
		Play.Load(scene);
		Play.Wait(3);
		Play.NoErrors();
		Assert.Equal(scene, EngineHost.ActiveScene);
	}
}
