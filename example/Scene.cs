// The engine's part, for the example and the tests: builds the game's scene in code and points
// every field as the scene would, runs the frames, and passes on the player's input and the
// collisions. Nothing here is game logic.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GooglePlayGames;

public class Scene
{
	public PlayGameManager PlayGameManagerPointer;
	public UIManager UIManagerPointer;
	public ShotBallManager ShotBallManagerPointer;
	public PlayerScore PlayerScorePointer;
	public DeadlineControl DeadlinePointer;

	public GameObject UI_Select;
	public GameObject UI_PlayGame;
	public GameObject UIGPGSShowLeaderboard;
	public Text StartMessage;
	public Text ScoreText;
	public Text ComboText;
	public Text BestScore;
	public Text CurrentScore;
	public Text[] BonusLetters;
	public GameObject[] HeartImage;
	public Image[] LevelImage;
	public GameObject[] Players;

	public bool m_bQuit;

	private readonly GameObject[] m_Panels;
	private readonly Dictionary<string, (GameObject panel, Action press)> m_Buttons;
	private readonly HashSet<GameObject> m_Started = new HashSet<GameObject>();

	public Scene( bool signedIn )
	{
		// The scene list, time scale, pointer and ads are static, so each new Scene resets them;
		// the tests build several scenes in one run.
		GameObject.sceneObjects.Clear();
		Time.timeScale = 1.0f;
		Input.mousePosition = new Vector3( 0.0f, 0.0f, 0.0f );
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		PlayGamesPlatform.deviceSignedIn = signedIn;
		Application.quitting += () => m_bQuit = true;

		Camera.main = Make<Camera>( "Main Camera" );
		PlayGameManagerPointer = Make<PlayGameManager>( "PlayGameManager" );
		UIManagerPointer = Make<UIManager>( "UIManager" );
		ShotBallManagerPointer = Make<ShotBallManager>( "ShotBallManager" );
		PlayerScorePointer = Make<PlayerScore>( "PlayerScore" );
		BonusText bonusText = Make<BonusText>( "BonusText" );
		LevelProcessBar levelProcessBar = Make<LevelProcessBar>( "LevelProcessBar" );
		Sound_EffectPlay sound = Make<Sound_EffectPlay>( "Sound_EffectPlay" );
		UnityAds unityAds = Make<UnityAds>( "UnityAds" );
		GPGSManager gpgsManager = Make<GPGSManager>( "GPGSManager" );
		DeadlinePointer = Make<DeadlineControl>( "Deadline" );
		// Shot positions sit at z 100, paddles at z -40 and the deadline at z -50, so a ball
		// moving toward -z passes a paddle before it meets the deadline.
		DeadlinePointer.transform.localPosition = new Vector3( 0.0f, 0.0f, -50.0f );

		UI_Select = new GameObject( "UI_Select" );
		UI_PlayGame = new GameObject( "UI_PlayGame" );
		GameObject pausePopup = new GameObject( "UI_PausePopup" );
		GameObject quitPopup = new GameObject( "UI_QuitPopup" );
		GameObject revivePopup = new GameObject( "UI_RevivePopup" );
		GameObject bonusTime = new GameObject( "UI_BonusTime" );
		UIGPGSShowLeaderboard = new GameObject( "UIGPGSShowLeaderboard" );
		// Screen prints the shown panels in this order, and the tests match that order, as in
		// "shown: UI_Select UIGPGSShowLeaderboard".
		m_Panels = new GameObject[] { UI_Select, UIGPGSShowLeaderboard, UI_PlayGame, pausePopup, quitPopup, revivePopup, bonusTime };

		StartMessage = Make<Text>( "StartMessage" );
		ScoreText = Make<Text>( "ScoreText" );
		ComboText = Make<Text>( "ComboText" );
		BestScore = Make<Text>( "BestScore" );
		CurrentScore = Make<Text>( "CurrentScore" );
		// The letters of "Catch" give the objects Bonus_C, Bonus_a, Bonus_t, Bonus_c and Bonus_h.
		// Screen cuts off the 6 characters of "Bonus_" and prints them back as "Catch".
		BonusLetters = "Catch".Select( letter => Make<Text>( "Bonus_" + letter ) ).ToArray();
		HeartImage = Enumerable.Range( 0, 5 ).Select( i => Make<Image>( "Heart" ).gameObject ).ToArray();
		LevelImage = Enumerable.Range( 0, 10 ).Select( i => Make<Image>( "Level" ) ).ToArray();

		PlayGameManagerPointer.GPGSManagerPointer = gpgsManager;
		PlayGameManagerPointer.UIQuitMessagePointer = quitPopup;
		PlayGameManagerPointer.UIBonusTimePointer = bonusTime;
		PlayGameManagerPointer.DeadParticle = Prefab( "DeadParticle" );
		// Copies of this prefab are what Screen counts as particles.
		PlayGameManagerPointer.DeadParticle.AddComponent<DeadExplosionControl>();
		PlayGameManagerPointer.UIReviveMessagePointer = revivePopup;
		PlayGameManagerPointer.UIGPGSShowLeaderboard = UIGPGSShowLeaderboard;
		PlayGameManagerPointer.BonusTextPointer = bonusText;
		PlayGameManagerPointer.UnityAdsPointer = unityAds;
		PlayGameManagerPointer.StartMessage = StartMessage;
		PlayGameManagerPointer.BestScoreUI = BestScore;
		PlayGameManagerPointer.UIManagerPointer = UIManagerPointer;
		PlayGameManagerPointer.ShotBallManagerPointer = ShotBallManagerPointer;
		PlayGameManagerPointer.PlayerScorePointer = PlayerScorePointer;
		PlayGameManagerPointer.EffectSoundPlayPointer = sound;
		PlayGameManagerPointer.HeartImage = HeartImage;

		Players = new GameObject[3];
		string[] colours = { "Red", "Green", "Blue" };
		for( int i = 0; i < Players.Length; ++i )
		{
			Players[i] = new GameObject( "Player_" + colours[i] );
			// The tag is the name, as in "Player_Red". The tests turn it into the ball tag
			// "Ball_Red".
			Players[i].tag = Players[i].name;
			Players[i].transform.localPosition = new Vector3( 0.0f, 0.0f, -40.0f );
			PlayerControl control = Players[i].AddComponent<PlayerControl>();
			control.PlayerGameManagerPointer = PlayGameManagerPointer;
			control.playerScore = PlayerScorePointer;
			control.PlayerPositionBarMaterial = new GameObject( Players[i].name + "_PositionBar" );
			control.PlayerPositionBarMaterial.AddComponent<Renderer>();
			control.BonusTextPointer = bonusText;
			control.EffectSoundPlayPointer = sound;
		}
		PlayGameManagerPointer.PlayerRed_Pointer = Players[0];
		PlayGameManagerPointer.PlayerGreen_Pointer = Players[1];
		PlayGameManagerPointer.PlayerBlue_Pointer = Players[2];

		UIManagerPointer.PlayGameManagerPointer = PlayGameManagerPointer;
		UIManagerPointer.UI_PlayGame = UI_PlayGame;
		UIManagerPointer.UI_Select = UI_Select;
		UIManagerPointer.UIBonusTimePointer = bonusTime;
		UIManagerPointer.UI_PausePopup = pausePopup;
		UIManagerPointer.UI_QuitPopup = quitPopup;
		UIManagerPointer.UI_RevivePopup = revivePopup;
		UIManagerPointer.ScoreText = ScoreText;
		UIManagerPointer.ComboText = ComboText;
		UIManagerPointer.StartMessage = StartMessage;
		UIManagerPointer.BestScore = BestScore;
		UIManagerPointer.CurrentScore = CurrentScore;

		ShotBallManagerPointer.ShotPosiObject = new GameObject[13];
		for( int i = 0; i < ShotBallManagerPointer.ShotPosiObject.Length; ++i )
		{
			ShotBallManagerPointer.ShotPosiObject[i] = new GameObject( "ShotPosition" );
			// There are 13 positions, 10 apart: i = 0 gives x -60 and i = 12 gives x 60.
			ShotBallManagerPointer.ShotPosiObject[i].transform.localPosition = new Vector3( -60.0f + 10.0f * i, 0.0f, 100.0f );
		}
		ShotBallManagerPointer.PlayGameManagerPointer = PlayGameManagerPointer;
		ShotBallManagerPointer.BonusTextPointer = bonusText;
		ShotBallManagerPointer.Ball_Red_Point = Ball( "Ball_Red" );
		ShotBallManagerPointer.Ball_Green_Point = Ball( "Ball_Green" );
		ShotBallManagerPointer.Ball_Blue_Point = Ball( "Ball_Blue" );
		ShotBallManagerPointer.Ball_Rainbow_Point = Ball( "Ball_Rainbow" );
		ShotBallManagerPointer.Ball_Heart_Point = Ball( "Ball_Heart" );
		ShotBallManagerPointer.Ball_Bonus_C1 = Ball( "Bonus_C_1" );
		ShotBallManagerPointer.Ball_Bonus_a = Ball( "Bonus_a" );
		ShotBallManagerPointer.Ball_Bonus_t = Ball( "Bonus_t" );
		ShotBallManagerPointer.Ball_Bonus_c2 = Ball( "Bonus_C_2" );
		ShotBallManagerPointer.Ball_Bonus_h = Ball( "Bonus_h" );
		ShotBallManagerPointer.LevelProcessBarPointer = levelProcessBar;
		ShotBallManagerPointer.HeartEnergyBar = Make<Image>( "HeartEnergyBar" );

		PlayerScorePointer.PlayGameManagerPointer = PlayGameManagerPointer;
		PlayerScorePointer.uiScore = ScoreText;
		PlayerScorePointer.uiCombo = ComboText;
		PlayerScorePointer.SelectUI_Score = CurrentScore;
		PlayerScorePointer.SelectUI_BestScore = BestScore;

		bonusText.EffectSoundPlayPointer = sound;
		bonusText.BonusText_C1 = BonusLetters[0];
		bonusText.BonusText_a = BonusLetters[1];
		bonusText.BonusText_t = BonusLetters[2];
		bonusText.BonusText_c2 = BonusLetters[3];
		bonusText.BonusText_h = BonusLetters[4];

		levelProcessBar.LevelProcessBarImage = LevelImage;

		sound.Snd_PlayBackground = Make<AudioSource>( "Snd_PlayBackground" );
		sound.Snd_CatchBall = Make<AudioSource>( "Snd_CatchBall" );
		sound.Snd_DeadBall = Make<AudioSource>( "Snd_DeadBall" );
		sound.Snd_BonusText = Make<AudioSource>( "Snd_BonusText" );
		sound.Snd_HeartBall = Make<AudioSource>( "Snd_HeartBall" );
		sound.Snd_RainbowBall = Make<AudioSource>( "Snd_RainbowBall" );

		unityAds.PlayGameManagerPointer = PlayGameManagerPointer;
		unityAds.UIManagerPointer = UIManagerPointer;

		DeadlinePointer.PlayerGameManagerPointer = PlayGameManagerPointer;
		DeadlinePointer.playerScore = PlayerScorePointer;

		// Each button belongs to a panel, and Click presses it only while IsShown holds for that
		// panel.
		m_Buttons = new Dictionary<string, (GameObject panel, Action press)>
		{
			{ "StartGame", ( UI_Select, UIManagerPointer.StartGame ) },
			{ "PauseGame", ( UI_PlayGame, UIManagerPointer.PauseGame ) },
			{ "Continue", ( pausePopup, UIManagerPointer.Continue ) },
			{ "Backtomenu", ( pausePopup, UIManagerPointer.Backtomenu ) },
			{ "HideQuitPopup", ( quitPopup, UIManagerPointer.HideQuitPopup ) },
			{ "QuitApplication", ( quitPopup, UIManagerPointer.QuitApplication ) },
			{ "HideRevivePopup", ( revivePopup, UIManagerPointer.HideRevivePopup ) },
			{ "YesRevive", ( revivePopup, PlayGameManagerPointer.YesRevive ) },
			{ "NoRevive", ( revivePopup, PlayGameManagerPointer.NoRevive ) },
			{ "ShowLeaderboard", ( UIGPGSShowLeaderboard, gpgsManager.ShowLeaderboard ) },
		};

		// Awake is sent once to every object made so far, before the first frame. Prefabs are
		// already out of the list, so they get none. The list is copied first because a handler
		// may make objects.
		foreach( GameObject obj in GameObject.sceneObjects.ToArray() )
		{
			obj.SendMessage( "Awake" );
		}
		// One frame runs Start and Update, so the menu is set up before the first Screen.
		Frame();
	}

	/// <summary>
	/// Makes a new scene object that carries just this component.
	/// </summary>
	private static T Make<T>( string name ) where T : Component, new()
	{
		return new GameObject( name ).AddComponent<T>();
	}

	// A prefab is not in the scene: only its copies are updated and found by tag.
	private static GameObject Prefab( string name )
	{
		GameObject prefab = new GameObject( name );
		GameObject.sceneObjects.Remove( prefab );
		return prefab;
	}

	/// <summary>
	/// Instantiate copies these components, so every shot ball has a tag, a BallCtrl, a Rigidbody
	/// and a Collider.
	/// </summary>
	private static GameObject Ball( string tag )
	{
		GameObject ball = Prefab( tag );
		ball.tag = tag;
		ball.AddComponent<BallCtrl>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>();
		return ball;
	}

	// One frame of 1/60 s: Start once before an object's first Update, Update on each active
	// object, then the Rigidbodies move and a ball past the deadline meets it.
	public void Frame()
	{
		// A copy of the list: objects made during Start or Update wait for the next frame, and
		// "obj" skips those destroyed meanwhile.
		GameObject[] objects = GameObject.sceneObjects.ToArray();
		foreach( GameObject obj in objects )
		{
			// HashSet.Add is true only the first time, so Start runs once. An inactive object is
			// not started until it is active.
			if( obj && obj.activeSelf && m_Started.Add( obj ) )
			{
				obj.SendMessage( "Start" );
			}
		}
		// This is the same copy of the list, so an object started in this frame also updates in
		// this frame.
		foreach( GameObject obj in objects )
		{
			if( obj && obj.activeSelf && m_Started.Contains( obj ) )
			{
				obj.SendMessage( "Update" );
			}
		}
		// A fresh copy, so balls shot in this frame move at once. With a time scale of 0,
		// deltaTime is 0 and nothing moves.
		foreach( GameObject obj in GameObject.sceneObjects.ToArray() )
		{
			Rigidbody body = obj.GetComponent<Rigidbody>();
			if( body != null )
			{
				obj.transform.localPosition = obj.transform.localPosition + body.velocity * Time.deltaTime;
				// The deadline is sent this collision in every frame that the ball stays below z
				// -50.
				if( obj.transform.localPosition.z < DeadlinePointer.transform.localPosition.z )
				{
					DeadlinePointer.gameObject.SendMessage( "OnCollisionEnter", new Collision( obj ) );
				}
			}
		}
		// A key counts as down for one frame only.
		Input.keyDownThisFrame = KeyCode.None;
	}

	public void Frames( int count )
	{
		// Stops early once the game quits.
		for( int i = 0; i < count && m_bQuit == false; ++i )
		{
			Frame();
		}
	}

	// A button works only while it is on the screen; the leaderboard button sits on the menu.
	private bool IsShown( GameObject panel )
	{
		// The leaderboard panel counts as shown only while the menu is active too.
		return panel.activeSelf && ( panel != UIGPGSShowLeaderboard || UI_Select.activeSelf );
	}

	public void Click( string name )
	{
		if( name == null || m_Buttons.ContainsKey( name ) == false )
		{
			Console.WriteLine( "buttons: " + string.Join( ", ", m_Buttons.Keys ) );
		}
		else if( IsShown( m_Buttons[name].panel ) == false )
		{
			Console.WriteLine( name + " is not on the screen" );
		}
		else
		{
			m_Buttons[name].press();
		}
	}

	// The oldest ball in flight, or the oldest with that tag, meets the paddle on screen.
	public void Catch( string tag )
	{
		// Takes the first active paddle. Balls() follows the order the objects were made in, so
		// the first ball is the oldest.
		GameObject paddle = Players.FirstOrDefault( player => player.activeSelf );
		GameObject ball = Balls().FirstOrDefault( obj => tag == null || obj.tag == tag );
		if( paddle == null || ball == null )
		{
			Console.WriteLine( "no paddle or no such ball" );
			return;
		}
		paddle.SendMessage( "OnCollisionEnter", new Collision( ball ) );
	}

	public IEnumerable<GameObject> Balls()
	{
		// Prefabs are out of the list, so only copies in flight are counted.
		return GameObject.sceneObjects.Where( obj => obj.GetComponent<BallCtrl>() != null );
	}

	public void Command( string line )
	{
		string[] words = line.Split( ' ', StringSplitOptions.RemoveEmptyEntries );
		string command = words.Length > 0 ? words[0] : "";
		string word = words.Length > 1 ? words[1] : null;
		int number;
		// A null word fails to parse, so "frames" and "mouse" without a number fall through to the
		// help text.
		bool bNumber = int.TryParse( word, out number );
		ShowResult result;

		if( command == "frames" && bNumber )
		{
			Frames( number );
		}
		else if( command == "mouse" && bNumber )
		{
			Input.mousePosition = new Vector3( number, 0.0f, 0.0f );
		}
		else if( command == "escape" )
		{
			Input.keyDownThisFrame = KeyCode.Escape;
			Frame();
		}
		else if( command == "click" )
		{
			Click( word );
		}
		else if( command == "catch" )
		{
			Catch( word );
		}
		else if( command == "ad" && word == "notready" )
		{
			Advertisement.ready = false;
		}
		else if( command == "ad" && bNumber == false && Enum.TryParse( word, true, out result ) )
		{
			Advertisement.ready = true;
			Advertisement.result = result;
		}
		else
		{
			Console.WriteLine( "commands: frames N, mouse X, escape, click NAME, catch [TAG], ad finished|skipped|failed|notready" );
		}

		// Nothing is printed after a quit.
		if( m_bQuit == false )
		{
			Console.WriteLine( Screen() );
		}
	}

	// What the screen shows.
	public string Screen()
	{
		StringBuilder screen = new StringBuilder( "shown:" );
		foreach( GameObject panel in m_Panels.Where( IsShown ) )
		{
			screen.Append( " " + panel.name );
		}
		if( UI_Select.activeSelf )
		{
			screen.Append( "\n" + BestScore.text + " | " + CurrentScore.text );
		}
		if( UI_PlayGame.activeSelf )
		{
			if( StartMessage.gameObject.activeSelf )
			{
				screen.Append( "\nmessage: " + StartMessage.text );
			}
			screen.Append( "\nscore: " + ScoreText.text + ( ComboText.gameObject.activeSelf ? " | " + ComboText.text : "" ) );
			// A heart counts as full only while its colour has r and a both at 1.
			screen.Append( " | hearts: " + HeartImage.Count( heart => heart.GetComponent<Image>().color.r == 1.0f && heart.GetComponent<Image>().color.a == 1.0f ) );
			screen.Append( " | level: " + LevelImage.Count( image => image.gameObject.activeSelf ) );
			screen.Append( " | letters: " + string.Concat( BonusLetters.Where( letter => letter.color.a == 1.0f ).Select( letter => letter.name.Substring( 6 ) ) ) );
		}
		foreach( GameObject paddle in Players.Where( player => player.activeSelf ) )
		{
			screen.Append( "\npaddle: " + paddle.tag + " x " + paddle.transform.localPosition.x );
		}
		screen.Append( "\nballs:" );
		foreach( IGrouping<string, GameObject> group in Balls().GroupBy( ball => ball.tag ) )
		{
			screen.Append( " " + group.Key + " " + group.Count() );
		}
		screen.Append( " | particles: " + GameObject.sceneObjects.Count( obj => obj.GetComponent<DeadExplosionControl>() != null ) );
		// Only a "\r\n" inside a text changes here: the lines above join with "\n", and the tests
		// match on those.
		return screen.ToString().Replace( "\r\n", " " );
	}
}
