// The start: does the engine's part for the game (see Scene.cs), then reads the player's commands
// from standard input, one a line, and prints what the screen shows after each.
using System;
using UnityEngine;

public static class Program
{
	public static void Main( string[] args )
	{
		// The saved values stay in the folder the example runs from, so a best score survives a restart.
		PlayerPrefs.path = "CatchBall.prefs";

		Scene scene = new Scene( Array.IndexOf( args, "--signed-out" ) < 0 );
		Console.WriteLine( scene.Screen() );

		string line;
		while( scene.m_bQuit == false && ( line = Console.ReadLine() ) != null )
		{
			scene.Command( line );
		}
	}
}
