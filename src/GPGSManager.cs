using UnityEngine;
using GooglePlayGames;

public class GPGSManager : MonoBehaviour {

	public struct _GOOGLE_USER_INFO
	{
	};

	public delegate void OnCallBackFunc( bool result, _GOOGLE_USER_INFO GoogleUserInfo );

	private bool m_bSuccessLogin;

	public void Init()
	{
		PlayGamesPlatform.InitializeInstance( new PlayGamesClientConfiguration() );
		PlayGamesPlatform.Activate();
	}

	public void GPGS_SignIn( OnCallBackFunc callback )
	{
		// The flag is set before the callback runs, so IsSuccessLogin already holds inside the
		// callback.
		PlayGamesPlatform.Instance.Authenticate( ( bool success ) =>
		{
			m_bSuccessLogin = success;
			// The user info struct has no fields, so callers learn only whether sign-in succeeded.
			callback( success, new _GOOGLE_USER_INFO() );
		} );
	}

	public bool IsSuccessLogin()
	{
		return m_bSuccessLogin;
	}

	public void ReportScore( int score )
	{
		// The result is only logged; a failed report is not retried.
		PlayGamesPlatform.Instance.ReportScore( score, GPGSIds.leaderboard_score, ( bool success ) =>
		{
			Debug.Log( string.Format( "ReportScore {0} : {1}", score, success ) );
		} );
	}

	// Read It, the menu's leaderboard button
	public void ShowLeaderboard()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI( GPGSIds.leaderboard_score );
	}
}
