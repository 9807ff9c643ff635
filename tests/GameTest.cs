using System;
using System.Globalization;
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

	protected void Until( Func<bool> done )
	{
		for( int i = 0; done() == false; ++i )
		{
			Assert.True( i < 60000, "not within 1000 s" );
			scene.Frame();
		}
	}
}
