/*
 * Spawns the balls the player must catch. Update drives it each frame while PlayGameManager
 * reports an active, unpaused game with no revive state. In normal play it raises the level every
 * 30 seconds, shortens the gap between shots and speeds the balls up. It also picks each ball's
 * spawn point and kind: a colour, a heart or rainbow after every TargetHeartShotBallCount shots,
 * or a bonus letter when the bonus timer fires. During bonus time, Update_BonusTime instead fires
 * one ball of the catch colour every 0.3 seconds. NewGame must run before play to reset the timers
 * and counters.
 */
using UnityEngine;

using UnityEngine.UI;

public class ShotBallManager: MonoBehaviour 
{
	/// <summary>
	/// Spawn points are indexed by playpos, and Update draws indices up to 12, so at least 13
	/// entries are needed.
	/// </summary>
	public GameObject [] ShotPosiObject;

	public PlayGameManager PlayGameManagerPointer;
	public BonusText BonusTextPointer;

	public GameObject Ball_Red_Point;
	public GameObject Ball_Green_Point;
	public GameObject Ball_Blue_Point;

	public GameObject Ball_Rainbow_Point;
	public GameObject Ball_Heart_Point;

	public GameObject Ball_Bonus_C1;
	public GameObject Ball_Bonus_a;
	public GameObject Ball_Bonus_t;
	public GameObject Ball_Bonus_c2;
	public GameObject Ball_Bonus_h;

	/// <summary>
	/// The colour chosen in NewGame, used only for bonus-time balls.
	/// </summary>
	private PlayGameManager.CATCH_BALL_TYPE CatchBallType;

	public float SleepTime =1.5f;
	private float ProcessTime;

	private float SleepTime_Bonus = 0;
	private float ProcessTime_Bonus = 0;
	
	public float ShotSpeed = 70.0f;
	/// <summary>
	/// ShotSpeed climbs by 1 every AddForceTargetTime seconds until it reaches this value.
	/// </summary>
	private float MaxShotSpeed= 400.0f;

	private float AddForceIntervalTime;
	private  float AddForceTargetTime = 0.5f;

	public LevelProcessBar LevelProcessBarPointer;
	private int nPlayLevel = 1;
	private float fPlayLevelUpTimer;
	private float fBonusTextIndexTimer;
	private float fBonusTextIndexTargetTimer = 18.0f;
	public Image HeartEnergyBar;
	private int ShotBallCount= 0;
	/// <summary>
	/// The number of shots between heart or rainbow balls: set to 100 in NewGame and raised by 20
	/// each time a cycle completes at top speed.
	/// </summary>
	private int TargetHeartShotBallCount;

	void Start () {



	}
	
	public void NewGame( PlayGameManager.CATCH_BALL_TYPE catchballtype )
	{
		CatchBallType = catchballtype;
		
		SleepTime 	= 1.5f;
		ProcessTime = 0;
		
		ShotSpeed 	= 70.0f;
		MaxShotSpeed = 400.0f;

		AddForceIntervalTime= 0.0f;
		AddForceTargetTime = 0.5f;

		ShotBallCount = 0;
		// Must be non-zero before Update divides by it to size the energy bar.
		TargetHeartShotBallCount = 100;


		nPlayLevel = 1;
		fPlayLevelUpTimer = 0.0f; 
		LevelProcessBarPointer.SetLevel(nPlayLevel);

		fBonusTextIndexTimer = 0.0f;
		BonusTextPointer.ClearTextStatus();

		SleepTime_Bonus = 0;
		ProcessTime_Bonus = 0;


		fBonusTextIndexTimer = 0.0f;
		// The first bonus letter comes after a random 18 to 23 seconds.
		fBonusTextIndexTargetTimer = Random.Range( 18.0f, 23.0f ); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		// No timer advances while play is stopped, paused or in a revive state, so elapsed time
		// resumes where it left off.
		if(!PlayGameManagerPointer.IsPlayGame() || PlayGameManagerPointer.IsPauseGame() )
			return;

		if( PlayGameManagerPointer.IsReviveMessage() )
			return;

		if( PlayGameManagerPointer.IsReviveHide() )
			return;

		if(PlayGameManagerPointer.IsBonusTime() )
		{
			Update_BonusTime();
		}
		else 
		{
			GameObject targetball_prefab;
			bool isbonustext = false;
			// 레벨 증가 
			fPlayLevelUpTimer += Time.deltaTime;
			// Every 30 seconds of active play adds a level, capped at 10, so level 10 is reached
			// after 270 seconds.
			if(fPlayLevelUpTimer >= 30.0f )
			{
				nPlayLevel ++;
				if(nPlayLevel > 10 )
					nPlayLevel = 10;
				fPlayLevelUpTimer = 0.0f;

				LevelProcessBarPointer.SetLevel( nPlayLevel );
			}

			fBonusTextIndexTimer += Time.deltaTime;
			// Once the timer passes the target, the next ball fired this frame becomes a bonus
			// letter. The target is re-rolled at once, but the timer resets only when that ball is
			// actually fired.
			if(fBonusTextIndexTimer >= fBonusTextIndexTargetTimer )
			{
				isbonustext = true;
				fBonusTextIndexTargetTimer = Random.Range( 18.0f, 23.0f ); 
			}

			// 볼 발사 
			ProcessTime+=Time.deltaTime;
			if(ProcessTime>=SleepTime)
			{
				int pos_objindex = 3;
				int loop = 1;

				// pos_objindex is the exclusive upper bound for Random.Range: level 1 uses spawn
				// points 0 to 2, while levels 4, 7, 8 and 10 use 0 to 12. Level 10 also fires two
				// balls per shot.
				if(nPlayLevel == 1 )
					pos_objindex = 3;
				else if(nPlayLevel == 2 )
					pos_objindex = 7;
				else if(nPlayLevel == 3 )
					pos_objindex = 11;
				else if(nPlayLevel == 4 )
					pos_objindex = 13;
				else if(nPlayLevel == 5 )
					pos_objindex = 7;
				else if(nPlayLevel == 6 )
					pos_objindex = 11;
				else if(nPlayLevel <= 7 )
					pos_objindex = 13;
				else if(nPlayLevel == 8 )
					pos_objindex = 13;
				else if(nPlayLevel == 9 )
					pos_objindex = 11;
				else if(nPlayLevel == 10 )
				{
					pos_objindex = 13;
					loop = 2;
				}

				int playpos = 0; 
				int playthrow = 0;
				for(int i=0; i<loop; i++ )
				{
					// The first ball takes a random spawn point and a random colour from 0 to 2
					// (red, green, blue).
					if(i==0)
					{
						playpos = Random.Range(0,pos_objindex );
						
						//Ball R,G,B
						playthrow = Random.Range(0,3);

					}

					else
					{
						// The second ball at level 10 takes its spawn point from a fixed table,
						// e.g. 3 becomes 8 and 0 becomes 12.
						if(playpos == 11) 
							playpos = 0; 
						else if(playpos == 9) 
							playpos = 2;
						else if(playpos == 7) 
							playpos = 4;
						else if(playpos == 5) 
							playpos = 6;
						else if(playpos == 3) 
							playpos = 8;
						else if(playpos == 1) 
							playpos = 10;
						else if(playpos == 0) 
							playpos = 12;
						else if(playpos == 2) 
							playpos = 9;
						else if(playpos == 4) 
							playpos = 7;
						else if(playpos == 6) 
							playpos = 5;
						else if(playpos == 8) 
							playpos = 3;
						else if(playpos == 10) 
							playpos = 1;
						else if(playpos == 12) 
							playpos = 0;

						// Its colour is the next in red, green, blue order; any value above 2,
						// including a special ball's, wraps to red.
						playthrow = playthrow + 1;
						if(playthrow > 2)
							playthrow = 0;
					}

					// 연속 볼 기회 
					ShotBallCount ++;
					// Every ball counts toward the heart cycle. When the count reaches the target
					// it restarts, and this ball becomes a heart if hearts are below maximum,
					// otherwise a rainbow.
					if(ShotBallCount >= TargetHeartShotBallCount )
					{
						ShotBallCount = 0;

						if( PlayGameManagerPointer.GetCurrentHeartCount() < PlayGameManagerPointer.GetMaxHeartCount() )
						{
							playthrow = 3;
						}
						else 
						{
							playthrow = 4;
						}

						// Exact comparison holds because ShotSpeed rises from 70 in whole steps
						// and stops at 400.
						if(ShotSpeed == MaxShotSpeed)
						{
							TargetHeartShotBallCount = TargetHeartShotBallCount + 20;
						}
					}
					// The bar's height is 855 times the fraction of the cycle done, e.g. 50 of 100
					// shots gives 427.5.
					HeartEnergyBar.rectTransform.sizeDelta = new Vector3(10,  855 * ((float)ShotBallCount / TargetHeartShotBallCount ) );

					// A bonus letter overrides any heart or rainbow choice. BonusText indices 0 to
					// 4 map to ball kinds 5 to 9, and any other index keeps the earlier choice.
					if(isbonustext )
					{
						if( BonusTextPointer.GetAcquireBonusIndex() == 0 )
						{
							playthrow = 5;
						}

						else if( BonusTextPointer.GetAcquireBonusIndex() == 1 )
						{
							playthrow = 6;
						}

						else if( BonusTextPointer.GetAcquireBonusIndex() == 2 )
						{
							playthrow = 7;
						}

						else if( BonusTextPointer.GetAcquireBonusIndex() == 3 )
						{
							playthrow = 8;
						}

						else if( BonusTextPointer.GetAcquireBonusIndex() == 4 )
						{
							playthrow = 9;
						}

						fBonusTextIndexTimer = 0;	
					}

					if(playthrow==0)
					{
						targetball_prefab = Ball_Red_Point;
					}
					
					else if(playthrow==1)
					{
						targetball_prefab = Ball_Green_Point;
					}
					
					else if(playthrow==2)
					{
						targetball_prefab = Ball_Blue_Point;
					}
					else if(playthrow==3)
                    {
						targetball_prefab = Ball_Heart_Point;
					}
					else if(playthrow==4)
					{
						targetball_prefab = Ball_Rainbow_Point;
					}
					else if(playthrow==5)
					{
						targetball_prefab = Ball_Bonus_C1;
					}
					else if(playthrow==6)
					{
						targetball_prefab = Ball_Bonus_a;
					}
					else if(playthrow==7)
					{
						targetball_prefab = Ball_Bonus_t;
					}
					else if(playthrow==8)
					{
						targetball_prefab = Ball_Bonus_c2;
					}
					else if(playthrow==9)
					{
						targetball_prefab = Ball_Bonus_h;
					}
					else
					{
						targetball_prefab = Ball_Red_Point;
					}

					var ball	= Instantiate(targetball_prefab,ShotPosiObject[playpos].transform.localPosition, new Quaternion(0, 0, 0, 0));
					ball.GetComponent<BallCtrl>().SetShotBallManagerPointer(this);
					ball.GetComponent<BallCtrl>().Shot(ShotSpeed);
					
					// Only the first ball of a level-10 pair can carry the bonus letter.
					isbonustext = false;
				}
				// Each shot shortens the interval by the time just waited divided by 70, e.g. 1.5
				// − 1.5/70 ≈ 1.479. The floor is 0.2 seconds, or 0.3 seconds at level 10.
				SleepTime = SleepTime - ProcessTime / 70;
				
				if(nPlayLevel < 10 )
					SleepTime = Mathf.Max(SleepTime, 0.2f );	
				else
					SleepTime = Mathf.Max(SleepTime, 0.3f );
					
				ProcessTime = 0;
			}

			AddForceIntervalTime += Time.deltaTime;
			// Speed rises by 1 every 0.5 seconds, so going from 70 to 400 takes 330 steps, about
			// 165 seconds of active play.
			if(AddForceIntervalTime >= AddForceTargetTime )
			{
				if(ShotSpeed < MaxShotSpeed)
				{
					ShotSpeed ++;
				}
				
				AddForceIntervalTime = 0.0f;
			}
		}
	}
	
	public void Update_BonusTime()
	{
		// UpdateBonusTime runs first, so the phase checks below see this frame's state.
		PlayGameManagerPointer.UpdateBonusTime();
		
		if(PlayGameManagerPointer.IsBonusTime())
		{
			// No balls are fired during the ready or finish phase of bonus time.
			if(PlayGameManagerPointer.IsReadyBonusTime() || PlayGameManagerPointer.IsFinishBonusTime() )
			{
				return;
			}
		}
		
		ProcessTime_Bonus += Time.deltaTime;
		// Fires one ball every 0.3 seconds at a random spawn point from 0 to 10, always in the
		// game's catch colour.
		if(ProcessTime_Bonus>=0.3f)
		{


			int pos_objindex = 11;
			int ball_objindex = 0;
			int playpos = 0;


			ball_objindex = Random.Range(0,pos_objindex );
			playpos = Random.Range(0,pos_objindex );

			GameObject targetball_prefab;
			if(PlayGameManager.CATCH_BALL_TYPE.BALL_RED == CatchBallType)
			{
				targetball_prefab = Ball_Red_Point;
			}
			else if(PlayGameManager.CATCH_BALL_TYPE.BALL_GREEN == CatchBallType)
			{
				targetball_prefab = Ball_Green_Point;
			}
			else if(PlayGameManager.CATCH_BALL_TYPE.BALL_BLUE == CatchBallType)
			{
				targetball_prefab = Ball_Blue_Point;
			}
			else
			{
				targetball_prefab = Ball_Red_Point;
			}
		
			// Uses the current ShotSpeed, which does not rise during bonus time.
			var ball	= Instantiate(targetball_prefab, ShotPosiObject[playpos].transform.localPosition, new Quaternion(0, 0, 0, 0));
			ball.GetComponent<BallCtrl>().SetShotBallManagerPointer(this);
			ball.GetComponent<BallCtrl>().Shot(ShotSpeed);
			
			ProcessTime_Bonus = 0;
		}
	}
	
	public float GetShotSpeed()
	{
		return ShotSpeed;
	}
}
