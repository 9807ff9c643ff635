/*
 * Runs one round of a colour-catching game. StartPlay picks a random colour, shows only that
 * paddle, refills the hearts and starts a countdown; after it, Update moves the active paddle's x
 * with the pointer. Hearts are lost through SubtractHeart. At zero every falling object is
 * cleared, and the round either returns to the menu or offers a revive that ApplyRevivePlayGame
 * grants as three hearts. FinishGame reports the best score and shows FINISH, and Update closes
 * the round 1.5 seconds later. Bonus time runs as a ready, run and finish cycle that callers
 * advance through UpdateBonusTime.
 */
using UnityEngine;
using UnityEngine.UI;
using ObnoTro; // SecurityPlayerPrefs

public class PlayGameManager : MonoBehaviour {

	/// <summary>
	/// Colour index. BALL_MAX is the count of real colours, used as the exclusive upper bound when
	/// StartPlay picks one at random.
	/// </summary>
	public enum CATCH_BALL_TYPE : int
	{
		BALL_RED = 0,
		BALL_GREEN,
		BALL_BLUE,
		BALL_MAX
	};

	/// <summary>
	/// Colour the player must catch this round. StartPlay sets it, and it decides which paddle
	/// Update moves.
	/// </summary>
	private CATCH_BALL_TYPE CatchBallType;

	/// <summary>
	/// Best score, read from storage in Start and raised by SetBestScore. FinishGame reports this
	/// value, not the round's own score.
	/// </summary>
	private int m_nBestScore;

	public GPGSManager GPGSManagerPointer;

	public GameObject UIQuitMessagePointer;

	public GameObject UIBonusTimePointer;

	public GameObject DeadParticle;

	// Revive
	public GameObject UIReviveMessagePointer;

	// Read It, Sign in GPGS
	public GameObject UIGPGSShowLeaderboard;

	public BonusText BonusTextPointer;

	public UnityAds UnityAdsPointer;

	public Text StartMessage;

	// Best Score
	public Text BestScoreUI;

	public UIManager UIManagerPointer;

	public ShotBallManager ShotBallManagerPointer;

	public PlayerScore PlayerScorePointer;

	public GameObject PlayerRed_Pointer;
	public GameObject PlayerGreen_Pointer;
	public GameObject PlayerBlue_Pointer;

	public Sound_EffectPlay EffectSoundPlayPointer;

	/// <summary>
	/// RefreshHeart indexes this array up to m_nMaxHeartCount, so it needs at least that many icons
	/// (five).
	/// </summary>
	public GameObject[] HeartImage;


	/// <summary>
	/// Update branches on these round flags: ready covers the countdown, play the live round, and
	/// finish the 1.5-second FINISH message.
	/// </summary>
	private bool m_bReadyGame;	
	/// <summary>
	/// Counts down from 3. Each accumulated second lowers it by one, and play starts once it goes
	/// below zero.
	/// </summary>
	private short m_nReadyCountdown;
	private float m_fReadyCountdownTimer;

	private bool m_bPlayGame;

	private bool m_bPauseGame;

	private bool m_bFinishGame;
	private float m_fFinishGameMessageTime;

	private int m_nMaxHeartCount;
	private int m_nCurrentHeartCount;



	// Bonus Time
	private bool m_bBonusTime;
	/// <summary>
	/// Elapsed and required seconds of the running bonus phase. The target starts at 10 and grows
	/// by 3 after each bonus, so the second bonus runs for 13 seconds.
	/// </summary>
	private float m_fBonusTimeTimer;
	private float m_fBonusTimeTargetTimer;

	private bool m_bReadyBonusTime;
	private float m_fReadyBonusTimeTimer;


	private bool m_bFinishBonusTime;
	private float m_fFinishBonusTimeTimer;


	// Revive
	private bool m_bOneApplyRevivePlayGame;			// true : 한판 다하고 실패시엔 죽음
	/// <summary>
	/// While the revive popup is open, this flag blocks the back-key pause in Update.
	/// </summary>
	private bool m_bShowReviveMessage;
	/// <summary>
	/// After a revive this stays true for two seconds, counted down in Update. Other scripts read
	/// it through IsReviveHide.
	/// </summary>
	private bool m_bReviveHide;
	private float m_fReviveHideTimer;

	void Awake()
	{
		Application.targetFrameRate = 60;

		// Awake runs before Start, so storage is initialised before Start reads the saved best
		// score.
		SecurityPlayerPrefs.Init( "CatchBall_Mem" );
	}

	// Use this for initialization
	void Start()
	{
		m_nBestScore = 0;
		m_bPlayGame = false;
		m_bPauseGame = false;
		m_bReadyGame = false;
		m_bFinishGame = false;
		m_fFinishGameMessageTime = 0.0f;

		PlayerRed_Pointer.SetActive( false );
		PlayerGreen_Pointer.SetActive( false );
		PlayerBlue_Pointer.SetActive( false );

		m_nMaxHeartCount = 5;
		m_nCurrentHeartCount = m_nMaxHeartCount;
		// Defaults to 0 when nothing is saved. N0 adds the current culture's group separators, so
		// 12345 shows as 12,345 under a comma-grouping culture.
		m_nBestScore = SecurityPlayerPrefs.GetInt( "CatchBall_BestScore", 0 );
		BestScoreUI.text = string.Format( "Best\r\n{0:N0}", m_nBestScore );

		m_bBonusTime = false;
		m_fBonusTimeTimer = 0.0f;
		m_fBonusTimeTargetTimer = 10.0f;

		m_bReadyBonusTime = false;
		m_fReadyBonusTimeTimer = 0.0f;

		m_bFinishBonusTime = false;
		m_fFinishBonusTimeTimer = 0.0f;


		// Revive
		m_bOneApplyRevivePlayGame = false;
		m_bShowReviveMessage = false;
		m_bReviveHide = false;
		m_fReviveHideTimer = 0.0f;

		// Read It, Sign in GPGS
		UIGPGSShowLeaderboard.SetActive( false );

		// Init runs before sign-in. GoogleLoginResult is passed as the callback that reports the
		// outcome.
		GPGSManagerPointer.Init();
		GPGSManagerPointer.GPGS_SignIn( new GPGSManager.OnCallBackFunc( GoogleLoginResult ) );
	}

	// Read It, Sign in GPGS
	public void GoogleLoginResult( bool result, GPGSManager._GOOGLE_USER_INFO GoogleUserInfo )
	{
		// The leaderboard button is visible only after a successful sign-in. The user info
		// argument is not used here.
		if( result == true )
		{
			UIGPGSShowLeaderboard.SetActive( true );
		}
		else
		{
			UIGPGSShowLeaderboard.SetActive( false );
		}
	}

	// Update is called once per frame
	void Update()
	{
		// The back key is read only when running on Android.
		if( Application.platform == RuntimePlatform.Android )
		{
			if( Input.GetKeyDown( KeyCode.Escape ) )
			{
				//Game 시작전
				if( m_bPlayGame == false && m_bReadyGame == false )
				{
					if( UIQuitMessagePointer.activeSelf == true )
					{
						UIQuitMessagePointer.SetActive( false );
					}
					else
					{
						UIQuitMessagePointer.SetActive( true );
					}
				}
				//Game 중에 일시정지
				else if( m_bPlayGame == true && m_bReadyGame == false && m_bFinishGame == false && m_bShowReviveMessage == false )
				{
					// Pause or resume through UIManagerPointer. The back key does nothing here
					// during the countdown, the FINISH message or the revive popup.
					if( m_bPauseGame == false )
					{
						UIManagerPointer.PauseGame();
					}
					else
					{
						UIManagerPointer.Continue();
					}
				}
			}
		}

		// FINISH phase. After 1.5 seconds of accumulated time, every round flag is cleared, the UI
		// moves to its finish screen, and an ad is shown if UnityAdsPointer allows it.
		if( m_bFinishGame == true )
		{
			m_fFinishGameMessageTime = m_fFinishGameMessageTime + Time.deltaTime;
			if( m_fFinishGameMessageTime >= 1.5f )
			{
				m_bPlayGame = false;
				m_bPauseGame = false;
				m_bReadyGame = false;
				m_bFinishGame = false;
				m_fFinishGameMessageTime = 0.0f;
				StartMessage.transform.gameObject.SetActive( false );

				UIManagerPointer.FinishGame();

				// check UnityAds
				if( UnityAdsPointer.IsShowNoMoneyAds() == true )
				{
					UnityAdsPointer.ShowNoMoneyAd();
				}
			}
		}
		else
		{
			if( m_bReadyGame == true )
			{
				m_fReadyCountdownTimer = m_fReadyCountdownTimer + Time.deltaTime;
				// One step per whole second. The text shows 3, then 2 after one second, 1 after
				// two, START after three, and play begins after four.
				if( m_fReadyCountdownTimer >= 1.0f )
				{
					--m_nReadyCountdown;

					if( m_nReadyCountdown < 0 )
					{
						m_bReadyGame = false;
						m_bPlayGame = true;
						m_bPauseGame = false;
						m_bFinishGame = false;
						m_fFinishGameMessageTime = 0.0f;
						StartMessage.transform.gameObject.SetActive( false );
					}
					else if( m_nReadyCountdown == 0 )
					{
						StartMessage.text = "START";
					}
					else
					{
						StartMessage.text = string.Format( "{0}", m_nReadyCountdown );
					}

					// The timer is reset rather than reduced by one second, so time beyond the
					// second in a long frame is dropped.
					m_fReadyCountdownTimer = 0.0f;
				}
			}
			else
			{
				// Runs whenever no countdown or FINISH is in progress and the game is not paused,
				// so it also runs between rounds.
				if( m_bPauseGame == false )
				{
					// Only the pointer's world x is used, clamped to −58..58; a pointer at x 80
					// puts the paddle at 58. That world x is written into localPosition, keeping
					// the paddle's own y and z.
					Vector3 MousePos = Camera.main.ScreenToWorldPoint( Input.mousePosition );
					Vector3 PlayerPos = new Vector3( 0.0f, 0.0f, 0.0f );

					if( MousePos.x < -58.0f )
					{
						MousePos.x = -58.0f;
					}
					if( MousePos.x > 58.0f )
					{
						MousePos.x = 58.0f;
					}

					if( CatchBallType == CATCH_BALL_TYPE.BALL_RED )
					{
						PlayerPos = PlayerRed_Pointer.transform.localPosition;
						PlayerRed_Pointer.transform.localPosition = new Vector3( MousePos.x, PlayerPos.y, PlayerPos.z );
					}
					else if( CatchBallType == CATCH_BALL_TYPE.BALL_GREEN )
					{
						PlayerPos = PlayerGreen_Pointer.transform.localPosition;
						PlayerGreen_Pointer.transform.localPosition = new Vector3( MousePos.x, PlayerPos.y, PlayerPos.z );
					}
					else if( CatchBallType == CATCH_BALL_TYPE.BALL_BLUE )
					{
						PlayerPos = PlayerBlue_Pointer.transform.localPosition;
						PlayerBlue_Pointer.transform.localPosition = new Vector3( MousePos.x, PlayerPos.y, PlayerPos.z );
					}
				}

				// Time.deltaTime is zero while timeScale is 0, so a pause also halts this
				// two-second revive timer.
				if( m_bReviveHide == true )
				{
					m_fReviveHideTimer = m_fReviveHideTimer + Time.deltaTime;
					if( m_fReviveHideTimer >= 2.0f )
					{
						m_bReviveHide = false;
						m_fReviveHideTimer = 0.0f;
					}
				}
			}
		}
	}

	// 게임 시작
	public void StartPlay()
	{
		Vector3 PlayerPos = new Vector3( 0.0f, 0.0f, 0.0f );

		ShowDeadParticle( new Vector3( 0.0f, 0.0f, 10000.0f ) );


		// Random.Range with ints excludes its upper bound, so BALL_MAX (3) is never picked and
		// each of the three colours is equally likely.
		CatchBallType = (CATCH_BALL_TYPE)Random.Range( (int)CATCH_BALL_TYPE.BALL_RED, (int)CATCH_BALL_TYPE.BALL_MAX );

		// Exactly one paddle is left active and moved back to x 0, and the countdown text takes
		// the round's colour.
		if( CatchBallType == CATCH_BALL_TYPE.BALL_RED )
		{
			PlayerRed_Pointer.SetActive( true );
			PlayerGreen_Pointer.SetActive( false );
			PlayerBlue_Pointer.SetActive( false );
			StartMessage.color = new Color( 255.0f / 255.0f, 24.0f / 255.0f, 35.0f / 255.0f );
			PlayerPos = PlayerRed_Pointer.transform.localPosition;
			PlayerRed_Pointer.transform.localPosition = new Vector3( 0.0f, PlayerPos.y, PlayerPos.z );
		}
		else if( CatchBallType == CATCH_BALL_TYPE.BALL_GREEN )
		{
			PlayerRed_Pointer.SetActive( false );
			PlayerGreen_Pointer.SetActive( true );
			PlayerBlue_Pointer.SetActive( false );
			StartMessage.color = new Color( 0.3f, 1.0f, 0.3f );
			PlayerPos = PlayerGreen_Pointer.transform.localPosition;
			PlayerGreen_Pointer.transform.localPosition = new Vector3( 0.0f, PlayerPos.y, PlayerPos.z );
		}
		else if( CatchBallType == CATCH_BALL_TYPE.BALL_BLUE )
		{
			PlayerRed_Pointer.SetActive( false );
			PlayerGreen_Pointer.SetActive( false );
			PlayerBlue_Pointer.SetActive( true );
			StartMessage.color = new Color( 20.0f / 255.0f, 167.0f / 255.0f, 255.0f / 255.0f );
			PlayerPos = PlayerBlue_Pointer.transform.localPosition;
			PlayerBlue_Pointer.transform.localPosition = new Vector3( 0.0f, PlayerPos.y, PlayerPos.z );
		}

		// Hearts are refilled to the maximum and the icons redrawn before the countdown starts.
		m_nCurrentHeartCount = m_nMaxHeartCount;
		RefreshHeart();

		m_bReadyGame = true;
		m_nReadyCountdown = 3;
		m_fReadyCountdownTimer = 0.0f;
		m_bPlayGame = false;
		m_bPauseGame = false;
		m_bFinishGame = false;
		m_fFinishGameMessageTime = 0.0f;

		// Revive : one a round
		m_bOneApplyRevivePlayGame = false;
		m_bShowReviveMessage = false;

		// Shows 3 at once; Update replaces it after the first second.
		StartMessage.text = "3";
		StartMessage.transform.gameObject.SetActive( true );


		// The ball spawner receives the round colour, and the score and combo are reset before the
		// background music starts.
		ShotBallManagerPointer.NewGame( CatchBallType );

		PlayerScorePointer.NewGame();

		EffectSoundPlayPointer.PlayBackground();
	}

	public CATCH_BALL_TYPE GetCurrentCatchBallType()
	{
		return CatchBallType;
	}

	/// <summary>
	/// Does not compare with the old value. The caller decides that the new score is higher, and
	/// the value is saved under the same key Start reads.
	/// </summary>
	public void SetBestScore( int best )
	{
		m_nBestScore = best;
		SecurityPlayerPrefs.SetInt( "CatchBall_BestScore", m_nBestScore );
	}

	public int GetBestScore()
	{
		return m_nBestScore;
	}

	public void PauseGame()
	{
		// A time scale of 0 stops the deltaTime-based timers in this class and scaled physics.
		// ContinueGame always restores 1.
		Time.timeScale = 0.0f;
		m_bPauseGame = true;
		EffectSoundPlayPointer.PauseBackground();
	}

	public void ContinueGame()
	{
		Time.timeScale = 1.0f;
		m_bPauseGame = false;
		EffectSoundPlayPointer.PlayBackground();
	}

	public bool IsPlayGame()
	{
		return m_bPlayGame;
	}

	public bool IsPauseGame()
	{
		return m_bPauseGame;
	}

	// 게임 끝
	public void FinishGame()
	{
		// Reports the stored best score, not this round's score, and only when signed in.
		if( GPGSManagerPointer.IsSuccessLogin() == true )
		{
			GPGSManagerPointer.ReportScore( m_nBestScore );
		}

		PlayerRed_Pointer.SetActive( false );
		PlayerGreen_Pointer.SetActive( false );
		PlayerBlue_Pointer.SetActive( false );

		// Update counts 1.5 seconds from here before ending the round, so the flag and the timer
		// are set together.
		m_bFinishGame = true;
		m_fFinishGameMessageTime = 0.0f;
		StartMessage.transform.gameObject.SetActive( true );
		StartMessage.text = "FINISH";

		EffectSoundPlayPointer.StopGameBackground();
	}

	public void AddHeart()
	{
		// Adds one heart, capped at the maximum; at 5 it stays 5.
		++m_nCurrentHeartCount;
		if( m_nCurrentHeartCount > m_nMaxHeartCount )
		{
			m_nCurrentHeartCount = m_nMaxHeartCount;
		}

		RefreshHeart();
	}

	public void SubtractHeart()
	{
		// The icons are redrawn before the zero check. At zero, a round that already used its
		// revive goes to the menu. Otherwise Random.Range(0, 2) returns 0 or 1, so the revive
		// popup appears half the time and the menu the other half.
		--m_nCurrentHeartCount;
		RefreshHeart();
		if( m_nCurrentHeartCount == 0 )
		{
			ClearAllShotBall();

			if( m_bOneApplyRevivePlayGame == true )
			{
				UIManagerPointer.Backtomenu();
			}
			else
			{
				// 살리기
				if( Random.Range( 0, 2 ) == 1 )
				{
					ShowRevivePopupMessage();
				}
				else
				{
					// 죽이기
					UIManagerPointer.Backtomenu();
				}
			}
		}
	}

	public void ClearAllShotBall()
	{
		// Every coloured ball, heart ball and bonus letter is found by tag across the scene.
		// Destroy removes them after the current frame's update loop.
		GameObject[] GameObjects_Red		= GameObject.FindGameObjectsWithTag( "Ball_Red" );
		GameObject[] GameObjects_Green		= GameObject.FindGameObjectsWithTag( "Ball_Green" );
		GameObject[] GameObjects_Blue		= GameObject.FindGameObjectsWithTag( "Ball_Blue" );

		GameObject[] GameObjects_Heart		= GameObject.FindGameObjectsWithTag( "Ball_Heart" );

		GameObject[] GameObjects_Bonus_C1	= GameObject.FindGameObjectsWithTag( "Bonus_C_1" );
		GameObject[] GameObjects_Bonus_A	= GameObject.FindGameObjectsWithTag( "Bonus_a" );
		GameObject[] GameObjects_Bonus_T	= GameObject.FindGameObjectsWithTag( "Bonus_t" );
		GameObject[] GameObjects_Bonus_C2	= GameObject.FindGameObjectsWithTag( "Bonus_C_2" );
		GameObject[] GameObjects_Bonus_H	= GameObject.FindGameObjectsWithTag( "Bonus_h" );


		foreach( GameObject gameObject in GameObjects_Red )
		{
			Destroy( gameObject );
		}
		foreach( GameObject gameObject in GameObjects_Green )
		{
			Destroy( gameObject );
		}
		foreach( GameObject gameObject in GameObjects_Blue )
		{
			Destroy( gameObject );
		}
		foreach( GameObject gameObject in GameObjects_Heart )
		{
			Destroy( gameObject );
		}


		foreach( GameObject gameObject in GameObjects_Bonus_C1 )
		{
			Destroy( gameObject );
		}
		foreach( GameObject gameObject in GameObjects_Bonus_A )
		{
			Destroy( gameObject );
		}
		foreach( GameObject gameObject in GameObjects_Bonus_T )
		{
			Destroy( gameObject );
		}
		foreach( GameObject gameObject in GameObjects_Bonus_C2 )
		{
			Destroy( gameObject );
		}
		foreach( GameObject gameObject in GameObjects_Bonus_H )
		{
			Destroy( gameObject );
		}
	}

	public int GetMaxHeartCount()
	{
		return m_nMaxHeartCount;
	}

	public int GetCurrentHeartCount()
	{
		return m_nCurrentHeartCount;
	}

	public void RefreshHeart()
	{
		// Three passes, each overwriting the last: all icons transparent, then the first max-count
		// grey, then the first current-count white. With 3 of 5 hearts, icons 0–2 are white, 3–4
		// grey, and any beyond index 4 stay hidden.
		for( int i = 0; i < HeartImage.Length; ++i )
		{
			HeartImage[i].GetComponent<Image>().color = new Color( 1.0f, 1.0f, 1.0f, 0.0f );
		}

		for( int i = 0; i < m_nMaxHeartCount; ++i )
		{
			HeartImage[i].GetComponent<Image>().color = new Color( 50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f );
		}

		for( int i = 0; i < m_nCurrentHeartCount; ++i )
		{
			HeartImage[i].GetComponent<Image>().color = new Color( 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f );
		}
	}

	public void ShowDeadParticle( Vector3 pos )
	{
		// Creates a new DeadParticle instance at pos on every call. The instance is not kept or
		// tracked here.
		Instantiate( DeadParticle, pos, new Quaternion( 0.0f, 0.0f, 0.0f, 0.0f ) );
	}

	// -----------------------------------------------
	// Bonus Time
	public void StartBonusTime()
	{
		// Restarts the cycle at its ready phase even if a bonus is already running, and shows the
		// bonus banner.
		m_bBonusTime = true;
		m_fBonusTimeTimer = 0.0f;

		m_bReadyBonusTime = true;
		m_fReadyBonusTimeTimer = 0.0f;

		m_bFinishBonusTime = false;
		m_fFinishBonusTimeTimer = 0.0f;

		UIBonusTimePointer.SetActive( true );
	}

	public bool IsBonusTime()
	{
		return m_bBonusTime;
	}

	public bool IsReadyBonusTime()
	{
		return m_bReadyBonusTime;
	}

	public bool IsFinishBonusTime()
	{
		return m_bFinishBonusTime;
	}

	public bool UpdateBonusTime()
	{
		// Ready phase. After two seconds it hides the banner. It returns false, so a call that
		// ends this phase does not yet count as bonus time.
		if( m_bReadyBonusTime == true )
		{
			m_fReadyBonusTimeTimer = m_fReadyBonusTimeTimer + Time.deltaTime;
			if( m_fReadyBonusTimeTimer >= 2.0f )
			{
				m_bReadyBonusTime = false;
				UIBonusTimePointer.SetActive( false );
			}

			return false;
		}
		else if( m_bFinishBonusTime == true )
		{
			// Finish phase. After two seconds every bonus flag and timer is cleared and the banner
			// hidden.
			m_fFinishBonusTimeTimer = m_fFinishBonusTimeTimer + Time.deltaTime;
			if( m_fFinishBonusTimeTimer >= 2.0f )
			{
				m_bBonusTime = false;
				m_fBonusTimeTimer = 0.0f;
				m_bReadyBonusTime = false;
				m_fReadyBonusTimeTimer = 0.0f;
				m_bFinishBonusTime = false;
				m_fFinishBonusTimeTimer = 0.0f;
				UIBonusTimePointer.SetActive( false );
			}

			return false;
		}
		

		// Run phase. It returns true even on the call where the target is reached and
		// FinishBonusTime switches to the finish phase. This branch does not read m_bBonusTime
		// itself.
		m_fBonusTimeTimer = m_fBonusTimeTimer + Time.deltaTime;
		if( m_fBonusTimeTimer >= m_fBonusTimeTargetTimer )
		{
			FinishBonusTime();
		}

		return true;
	}

	public void FinishBonusTime()
	{
		// Only Start sets the target back to 10, so it keeps growing across rounds: 10, 13, 16 and
		// so on.
		m_bFinishBonusTime = true;
		m_fFinishBonusTimeTimer = 0.0f;

		m_fBonusTimeTargetTimer = m_fBonusTimeTargetTimer + 3.0f;

		BonusTextPointer.ClearTextStatus();
	}
	// -----------------------------------------------

	#region Revive

	// 부활 메세지
	public void ShowRevivePopupMessage()
	{
		m_bShowReviveMessage = true;

		// m_bShowReviveMessage blocks the back-key pause in Update while the popup is shown.
		UIReviveMessagePointer.SetActive( true );
	}
	
	public bool IsReviveMessage()
	{
		return m_bShowReviveMessage;
	}

	public bool IsReviveHide()
	{
		return m_bReviveHide;
	}
	
	// NO
	public void NoRevive()
	{
		// Declining closes the popup and ends the round through the menu.
		m_bShowReviveMessage = false;
		UIReviveMessagePointer.SetActive( false );

		UIManagerPointer.Backtomenu();
	}

	// YES
	public void YesRevive()
	{
		// m_bShowReviveMessage stays set here. If ShowMoneyAd returns false, the round goes back
		// to the menu; otherwise nothing more happens in this method.
		UIReviveMessagePointer.SetActive( false );

		if( UnityAdsPointer.ShowMoneyAd() == false )
		{
			UIManagerPointer.Backtomenu();
		}
	}

	// 부활 적용
	public void ApplyRevivePlayGame()
	{
		// Starting from zero, these calls give 3 hearts, each call capped at the maximum of five.
		AddHeart();
		AddHeart();
		AddHeart();

		m_bShowReviveMessage = false;
		// This marks the round as already revived, so SubtractHeart sends the next loss straight to
		// the menu.
		m_bOneApplyRevivePlayGame = true;
		// Starts the two-second grace period that Update counts down.
		m_bReviveHide = true;
		m_fReviveHideTimer = 0.0f;

	}
	#endregion
}
