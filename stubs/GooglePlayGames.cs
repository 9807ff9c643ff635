// Stand-in for the Google Play Games plug-in (GooglePlayGames): a sign-in service and a game
// server, not rebuilt. Authenticate answers whether this device has a signed-in player (the host
// or a test may say no); the leaderboards keep the highest score reported while signed in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesClientConfiguration
	{
	}

	public class PlayGamesPlatform
	{
		public static bool deviceSignedIn = true;

		private static PlayGamesPlatform s_Instance;

		private bool m_bSignedIn;
		private readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();

		public static PlayGamesPlatform Instance
		{
			get { return s_Instance; }
		}

		public static void InitializeInstance( PlayGamesClientConfiguration configuration )
		{
			s_Instance = new PlayGamesPlatform();
		}

		// Makes the instance the game's social platform; there is no other here.
		public static void Activate()
		{
		}

		public void Authenticate( Action<bool> callback )
		{
			m_bSignedIn = deviceSignedIn;
			callback( m_bSignedIn );
		}

		public void ReportScore( long score, string leaderboardId, Action<bool> callback )
		{
			if( m_bSignedIn == true && ( m_Scores.ContainsKey( leaderboardId ) == false || m_Scores[leaderboardId] < score ) )
			{
				m_Scores[leaderboardId] = score;
			}
			callback( m_bSignedIn );
		}

		public void ShowLeaderboardUI( string leaderboardId )
		{
			long score;
			m_Scores.TryGetValue( leaderboardId, out score );
			Debug.Log( "Leaderboard " + leaderboardId + ": " + score );
		}
	}
}

// Named by src/GooglePlayGames/IClientImpl.cs only: empty.
namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
	}

	public class PlayerStats
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}
