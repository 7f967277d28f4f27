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

	[Fact]
	public void FloorSelectStartsTheFirstFloor()
	{
		Play.Start();
		Play.Tap("DungeonControoler", "OpenDungeonWindow");
		Assert.Contains("1階", Play.Texts());
		Play.Tap("DungeonPlate", "GameStartButton");
		Play.Tap("YesNoButtonControoler", "Button1");
		Play.Wait(3);
		Play.NoErrors();
		Assert.Equal("Main", EngineHost.ActiveScene);
		Assert.Contains("1 - 1", Play.Texts());
	}
}
