using ObnoTro;
using Xunit;

// One test a job of the design, each through the example's scene.
public class JobTests : GameTest
{
	[Fact]
	public void Job01_StartShowsTheMenuWithTheSavedBestAndTheLeaderboardButtonWhenSignedIn()
	{
		SecurityPlayerPrefs.Init( "CatchBall_Mem" );
		SecurityPlayerPrefs.SetInt( "CatchBall_BestScore", 42 );

		Start();
		Assert.StartsWith( "shown: UI_Select UIGPGSShowLeaderboard\nBest 42 |", Screen );

		Start( false );
		Assert.StartsWith( "shown: UI_Select\nBest 42 |", Screen );
	}
}
