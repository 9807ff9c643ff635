/*
 * Checks game rules by running the example scene frame by frame and asserting on its screen text,
 * log and manager fields; every test calls Start first, and expected durations are frame counts at
 * 60 per second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, through the example's scene.
public class RuleTests : GameTest
{
	[Fact]
	public void EveryHundredthBallIsARainbowAtFullHeartsElseAHeartBall()
	{
		Start();
		Play();
		Catch( "Ball_Rainbow" );
		Assert.Contains( "score: 40 | Combo  +30 | hearts: 5", Screen );
		Assert.Contains( "Snd_RainbowBall Play", Log.ToString() );

		Catch( Other );
		Catch( "Ball_Heart" );
		Assert.Contains( "hearts: 5", Screen );
		Assert.Contains( "Snd_HeartBall Play", Log.ToString() );
	}

	[Fact]
	public void HeartsStayAtFiveAndARoundWithNoReviveOfferedEndsAtZero()
	{
		Start();
		Play();
		// Spawns a heart ball directly, so one is caught while hearts are already full.
		UnityEngine.Object.Instantiate( scene.ShotBallManagerPointer.Ball_Heart_Point, new Vector3(), new Quaternion() );
		scene.Catch( "Ball_Heart" );
		Assert.Contains( "hearts: 5", Screen );

		LoseAllHearts( false );
		Assert.Contains( "shown: UI_PlayGame\nmessage: FINISH", Screen );
	}

	[Fact]
	public void TheLevelRisesEvery30SecondsUpTo10AndSetsTheShotPositions()
	{
		Start();
		Play();
		List<(int level, GameObject[] balls)> shots = new List<(int level, GameObject[] balls)>();
		HashSet<GameObject> seen = new HashSet<GameObject>();
		// The loop runs 330 s at 60 frames per second. seen.Add is true only for a ball not met
		// before, so each entry holds just that frame's new shots.
		for( int frame = 1; frame <= 60 * 330; ++frame )
		{
			scene.Frame();
			int level = scene.LevelImage.Count( image => image.gameObject.activeSelf );
			shots.Add( ( level, scene.Balls().Where( seen.Add ).ToArray() ) );
			// Checks midway through each 30 s span: frame 900 expects level 1, while frame 18900
			// gives 11, which is capped to 10.
			if( frame % 1800 == 900 )
			{
				Assert.Equal( Math.Min( 10, frame / 1800 + 1 ), level );
			}
		}

		float[] widest = { -40.0f, 0.0f, 40.0f, 60.0f };
		for( int level = 1; level <= 4; ++level )
		{
			// The rightmost ball shot at each of levels 1 to 4 must sit at that level's entry in
			// widest.
			Assert.Equal( widest[level - 1], shots.Where( shot => shot.level == level ).SelectMany( shot => shot.balls ).Max( ball => ball.transform.localPosition.x ) );
		}
		Assert.All( shots.Where( shot => shot.level == 10 && shot.balls.Length > 0 ), shot => Assert.Equal( 2, shot.balls.Length ) );
	}

	[Fact]
	public void EachBonusTimeHasA2SecondBannerLasts3SecondsLongerThanTheLastAndA2SecondFinish()
	{
		Start();
		Play();
		foreach( int seconds in new[] { 10, 13 } )
		{
			CatchLetters();
			// Allows one frame of slack each way: a 2 s banner is 119 to 121 frames, and 10 s of
			// letters is 599 to 601.
			Assert.InRange( Until( () => Screen.Contains( "UI_BonusTime" ) == false ), 119, 121 );
			Assert.InRange( Until( () => Screen.Contains( "letters: \n" ) ), seconds * 60 - 1, seconds * 60 + 1 );
			Assert.InRange( Until( () => scene.PlayGameManagerPointer.IsBonusTime() == false ), 119, 121 );
		}
	}

	[Theory]
	[InlineData( "finished", 10, 14 )]
	[InlineData( "skipped", 4, 6 )]
	[InlineData( "failed", 2, 2 )]
	public void AnAdBetweenRoundsSetsHowManyRoundsPassBeforeTheNext( string result, int least, int most )
	{
		Start();
		scene.Command( "ad " + result );
		PlayRound();
		UnityAds ads = scene.PlayGameManagerPointer.UnityAdsPointer;
		int count = ads.noMoneyAds_ReadyCount;
		Assert.InRange( count, least, most );

		PlayRound();
		Assert.Equal( count - 1, ads.noMoneyAds_ReadyCount );
		// Split leaves one piece after each match, so the ad was logged exactly once over both
		// rounds.
		Assert.Single( Log.ToString().Split( "Ad noMoneyVideo" ).Skip( 1 ) );
	}

	[Theory]
	[InlineData( "ad skipped" )]
	[InlineData( "ad failed" )]
	[InlineData( "ad notready" )]
	public void AReviveAdNotWatchedGoesToTheMenuAndTheNextRoundShootsBalls( string ad )
	{
		Start();
		Play();
		LoseAllHearts( true );
		scene.Command( ad );
		scene.Click( "YesRevive" );
		Assert.Contains( "message: FINISH", Screen );

		// After returning to the select screen, a new round must again shoot balls within 120
		// frames.
		Until( () => scene.UI_Select.activeSelf );
		Play();
		scene.Frames( 120 );
		Assert.NotEmpty( scene.Balls() );
	}
}
