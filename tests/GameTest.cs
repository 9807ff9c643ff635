using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

// The game as the example joins it, with a temporary prefs file; what it logs is kept.
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	protected Scene scene;

	protected GameTest()
	{
		Console.SetOut( Log );
		PlayerPrefs.path = Path.GetTempFileName();
	}

	public void Dispose()
	{
		File.Delete( PlayerPrefs.path );
	}

	protected string Screen
	{
		get { return scene.Screen(); }
	}

	protected void Start( bool signedIn = true )
	{
		UnityEngine.Random.InitState( 1 );
		scene = new Scene( signedIn );
	}

	// StartGame, then the countdown until play begins.
	protected void Play()
	{
		scene.Click( "StartGame" );
		Until( () => scene.PlayGameManagerPointer.IsPlayGame() && scene.StartMessage.gameObject.activeSelf == false );
	}

	// The ball tags of the paddle on screen and of another colour.
	protected string Own
	{
		get { return scene.Players.First( player => player.activeSelf ).name.Replace( "Player", "Ball" ); }
	}

	protected string Other
	{
		get { return Own == "Ball_Red" ? "Ball_Green" : "Ball_Red"; }
	}

	// Catches balls of another colour until the hearts run out; the seed then picks the revive
	// popup or the menu.
	protected void LoseAllHearts( bool bRevivePopup )
	{
		while( scene.PlayGameManagerPointer.GetCurrentHeartCount() > 0 )
		{
			Until( () => scene.Balls().Any( ball => ball.tag == Other ) );
			UnityEngine.Random.InitState( bRevivePopup ? 0 : 1 );
			scene.Catch( Other );
		}
	}

	// Catches the first ball with that tag as soon as one is in flight.
	protected void Catch( string tag )
	{
		Until( () => scene.Balls().Any( ball => ball.tag == tag ) );
		scene.Catch( tag );
	}

	protected void CatchLetters()
	{
		foreach( string letter in new[] { "C_1", "a", "t", "C_2", "h" } )
		{
			Catch( "Bonus_" + letter );
		}
	}

	protected void PlayRound()
	{
		Play();
		EndRound();
	}

	// Ends the round from the pause popup; back on the menu.
	protected void EndRound()
	{
		scene.Click( "PauseGame" );
		scene.Click( "Backtomenu" );
		Until( () => scene.UI_Select.activeSelf );
	}

	// Runs frames until done; gives how many.
	protected int Until( Func<bool> done )
	{
		int frames = 0;
		for( ; done() == false; ++frames )
		{
			Assert.True( frames < 60000, "not within 1000 s" );
			scene.Frame();
		}
		return frames;
	}
}
