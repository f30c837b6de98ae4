using UnityEngine;
using Xunit;
using static Game;

/// <summary>One test a job, as a player would do it.</summary>
public class JobTests
{
	[Fact]
	public void EachSceneLoadsAndRunsWithNoError ()
	{
		foreach ((string name, _) in Scenes.all)
		{
			string run = Do ("load " + name, "wait 2");
			Assert.Contains ("scene " + name, run);
			Assert.DoesNotContain ("error", run);
		}
	}
}
