using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using ObnoTro;
using Xunit;

// One test a job that the game does, each through the example's scene.
public class JobTests : GameTest
{
	[Fact]
	public void StartShowsTheMenuWithTheSavedBestAndTheLeaderboardButtonWhenSignedIn()
	{
		// A best of 42 is stored before the scene starts, so the menu has to read it back.
		SecurityPlayerPrefs.Init( "CatchBall_Mem" );
		SecurityPlayerPrefs.SetInt( "CatchBall_BestScore", 42 );

		Start();
		Assert.StartsWith( "shown: UI_Select UIGPGSShowLeaderboard\nBest 42 |", Screen );

		// A scene with no signed-in player does not show the leaderboard button.
		Start( false );
		Assert.StartsWith( "shown: UI_Select\nBest 42 |", Screen );
	}

	[Fact]
	public void ARoundStartsWithAPaddleFullHeartsMusicAndACountdown()
	{
		Start();
		scene.Click( "StartGame" );
		Assert.Matches( "message: 3\nscore: 0 \\| hearts: 5 .*\npaddle: Player_(Red|Green|Blue) x 0", Screen );
		Assert.Contains( "Snd_PlayBackground Play", Log.ToString() );

		foreach( string step in new[] { "2", "1", "START" } )
		{
			// Each step takes 61 frames, just over 1 s.
			scene.Frames( 61 );
			Assert.Contains( "message: " + step + "\n", Screen );
		}
		scene.Frames( 61 );
		Assert.DoesNotContain( "message:", Screen );
		Assert.True( scene.PlayGameManagerPointer.IsPlayGame() );
	}

	[Fact]
	public void ThePaddleFollowsThePointerWithin58EitherSide()
	{
		Start();
		Play();
		// Pointer positions beyond ±58 stop the paddle at ±58.
		foreach( (int mouse, string x) in new[] { ( 30, "30" ), ( 100, "58" ), ( -100, "-58" ) } )
		{
			scene.Command( "mouse " + mouse );
			scene.Frame();
			Assert.Contains( " x " + x + "\n", Screen );
		}
	}

	[Fact]
	public void BallsAreShotFromTheShotPositionsFasterOverTime()
	{
		Start();
		Play();
		Until( () => scene.Balls().Any() );
		GameObject ball = scene.Balls().First();
		// Under seed 1, the first ball comes from one of the three leftmost positions, i = 0, 1 or
		// 2.
		Assert.Contains( ball.transform.localPosition.x, new[] { -60.0f, -50.0f, -40.0f } );
		float speed = ball.GetComponent<Rigidbody>().velocity.z;
		Assert.True( speed < 0.0f );

		// After 600 frames (10 s), the next ball moves at least 19 faster toward -z.
		scene.Frames( 600 );
		Until( () => scene.Balls().Any() );
		Assert.True( scene.Balls().First().GetComponent<Rigidbody>().velocity.z < speed - 19.0f );
	}

	[Fact]
	public void OwnColourScoresOnePlusTheComboAnotherColourCostsAHeart()
	{
		Start();
		Play();
		Catch( Own );
		Catch( Own );
		// Two catches of the own colour: 1 + 0 and then 1 + 1 make 3, and the combo shows +2.
		Assert.Contains( "score: 3 | Combo  +2 | hearts: 5", Screen );
		Assert.Contains( "Snd_CatchBall Play", Log.ToString() );

		Catch( Other );
		Assert.Contains( "score: 3 | hearts: 4", Screen );
		Assert.Contains( "particles: 1", Screen );
		Assert.Contains( "Snd_DeadBall Play", Log.ToString() );
		// The explosion lasts under 61 frames.
		scene.Frames( 61 );
		Assert.Contains( "particles: 0", Screen );
	}

	[Fact]
	public void AtTheDeadlineOnlyTheOwnColourResetsTheComboAndEveryBallIsRemoved()
	{
		Start();
		Play();
		// The oldest ball is of another colour, and an own ball is in flight. Catching the own
		// ball and letting the other pass the deadline keeps the combo at +1.
		Until( () => scene.Balls().FirstOrDefault()?.tag == Other && scene.Balls().Any( ball => ball.tag == Own ) );
		GameObject other = scene.Balls().First();
		scene.Catch( Own );
		Until( () => !other );
		Assert.Contains( "| Combo  +1 |", Screen );

		Until( () => scene.Balls().Any( ball => ball.tag == Own ) );
		GameObject own = scene.Balls().First( ball => ball.tag == Own );
		// An own ball passing the deadline clears the combo text.
		Until( () => !own );
		Assert.DoesNotContain( "Combo", Screen );
		Assert.DoesNotContain( own, scene.Balls() );
	}

	[Fact]
	public void TheLettersLightInTurnAndHStartsABonusTimeOfTheOwnColour()
	{
		Start();
		Play();
		CatchLetters();
		Assert.Contains( "UI_BonusTime", Screen );
		Assert.Contains( "letters: Catch\n", Screen );
		// Each of the five letters plays the sound once.
		Assert.Equal( 5, Regex.Matches( Log.ToString(), "Snd_BonusText Play" ).Count );

		Until( () => Screen.Contains( "UI_BonusTime" ) == false );
		// 300 frames into the bonus time, every ball in flight is of the own colour.
		scene.Frames( 300 );
		Assert.NotEmpty( scene.Balls() );
		Assert.All( scene.Balls(), ball => Assert.Equal( Own, ball.tag ) );

		Until( () => scene.PlayGameManagerPointer.IsBonusTime() == false );
		Assert.Contains( "letters: \n", Screen );
	}

	[Fact]
	public void WhenTheHeartsRunOutAWatchedAdRevivesOnceARound()
	{
		Start();
		Play();
		LoseAllHearts( true );
		Assert.Contains( "shown: UI_PlayGame UI_RevivePopup\n", Screen );
		Assert.Empty( scene.Balls() );

		scene.Click( "YesRevive" );
		Assert.Contains( "Ad moneyVideo: Finished", Log.ToString() );
		// A revive restores 3 hearts, and no ball comes for the next 119 frames.
		Assert.Contains( "hearts: 3", Screen );
		scene.Frames( 119 );
		Assert.Empty( scene.Balls() );

		LoseAllHearts( true );
		// Running out again in the same round skips the popup and finishes the round.
		Assert.Contains( "message: FINISH", Screen );

		Until( () => scene.UI_Select.activeSelf );
		Play();
		LoseAllHearts( true );
		Assert.Contains( "shown: UI_PlayGame UI_RevivePopup\n", Screen );
		scene.Click( "NoRevive" );
		Assert.Contains( "shown: UI_PlayGame\nmessage: FINISH", Screen );
	}

	[Fact]
	public void PauseStopsTimeAndMusicContinueResumesBacktomenuEndsTheRound()
	{
		Start();
		Play();
		Until( () => scene.Balls().Any() );
		GameObject ball = scene.Balls().First();
		scene.Click( "PauseGame" );
		float z = ball.transform.localPosition.z;
		scene.Frames( 60 );
		// Pausing sets the time scale to 0, so deltaTime is 0 and the ball stays put.
		Assert.Equal( z, ball.transform.localPosition.z );
		Assert.StartsWith( "shown: UI_PlayGame UI_PausePopup\n", Screen );
		Assert.Contains( "Snd_PlayBackground Pause", Log.ToString() );

		scene.Click( "Continue" );
		scene.Frame();
		Assert.True( ball.transform.localPosition.z < z );
		// The music plays once at the start and once on Continue.
		Assert.Equal( 2, Regex.Matches( Log.ToString(), "Snd_PlayBackground Play" ).Count );

		scene.Click( "PauseGame" );
		scene.Click( "Backtomenu" );
		Assert.Contains( "message: FINISH", Screen );
	}

	[Fact]
	public void ARoundEndsWithFinishThenTheMenuTheSavedBestTheLeaderboardAndAnAd()
	{
		Start();
		Play();
		Catch( Own );
		Catch( Own );
		Assert.Equal( 3, SecurityPlayerPrefs.GetInt( "CatchBall_BestScore", 0 ) );

		scene.Click( "PauseGame" );
		scene.Click( "Backtomenu" );
		// FINISH still shows after 89 frames, and the menu shows after 91.
		scene.Frames( 89 );
		Assert.Contains( "message: FINISH", Screen );
		scene.Frames( 2 );
		Assert.StartsWith( "shown: UI_Select UIGPGSShowLeaderboard\nBest 3 | Score 3\n", Screen );
		Assert.Contains( "Ad noMoneyVideo: Finished", Log.ToString() );

		scene.Click( "ShowLeaderboard" );
		// The leaderboard kept the 3 reported while signed in.
		Assert.Contains( "Leaderboard LEADERBOARD_ID_PLACEHOLDER: 3", Log.ToString() );
	}

	[Fact]
	public void TheBackKeyTogglesTheQuitPopupOnTheMenuAndThePauseInPlay()
	{
		Start();
		scene.Command( "escape" );
		Assert.StartsWith( "shown: UI_Select UIGPGSShowLeaderboard UI_QuitPopup\n", Screen );
		scene.Command( "escape" );
		Assert.DoesNotContain( "UI_QuitPopup", Screen );

		Play();
		scene.Command( "escape" );
		Assert.StartsWith( "shown: UI_PlayGame UI_PausePopup\n", Screen );
		scene.Command( "escape" );
		Assert.StartsWith( "shown: UI_PlayGame\n", Screen );

		EndRound();
		scene.Command( "escape" );
		scene.Click( "QuitApplication" );
		// QuitApplication leads to Application.Quit, whose quitting handler sets m_bQuit.
		Assert.True( scene.m_bQuit );
	}

	[Fact]
	public void TheMenusLeaderboardButtonShowsTheLeaderboard()
	{
		Start();
		scene.Click( "ShowLeaderboard" );
		Assert.Contains( "Leaderboard LEADERBOARD_ID_PLACEHOLDER: 0", Log.ToString() );
	}
}
