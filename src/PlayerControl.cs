/*
 * Handles collisions on a paddle tagged Player_Red, Player_Green or Player_Blue. A heart ball adds
 * a heart, and the five bonus-letter tags feed BonusText, with the h letter also starting bonus
 * time. A ball of the paddle's own colour scores 1 and a rainbow ball 10, each flashing the
 * position bar. Any other collider costs a heart, resets the combo and spawns a dead particle.
 * Update dims the bar again 0.15 seconds after the last flash, and every colliding object is
 * destroyed at the end, whatever its tag.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	public PlayGameManager PlayerGameManagerPointer;

	public PlayerScore playerScore;

	public GameObject PlayerPositionBarMaterial;

	public BonusText BonusTextPointer;

	public Sound_EffectPlay EffectSoundPlayPointer;

	/// <summary>
	/// Whether the bar is showing a hit colour. The timer below measures how long it has shown.
	/// </summary>
	private bool bOnPlayerPositionBar;

	private float fOnPlayerPositionBarTime;

	void Start()
	{
		bOnPlayerPositionBar = false;
		fOnPlayerPositionBarTime = 0.0f;
	}
	
	// Update is called once per frame
	void Update()
	{
		if( bOnPlayerPositionBar == true )
		{
			// A new hit resets the timer, so the bar dims 0.15 seconds after the latest hit to
			// white at alpha 20/255.
			fOnPlayerPositionBarTime = fOnPlayerPositionBarTime + Time.deltaTime;
			if( fOnPlayerPositionBarTime >= 0.15f )
			{
				bOnPlayerPositionBar = false;
				fOnPlayerPositionBarTime = 0.0f;
				SetPlayerPositionBarColor( new Color( 1.0f, 1.0f, 1.0f, 20.0f / 255.0f ) );
			}
		}
	}

	void SetPlayerPositionBarColor( Color color )
	{
		// Reading Renderer.material gives this renderer its own material instance, so only this
		// bar changes colour.
		PlayerPositionBarMaterial.GetComponent<Renderer>().material.color = color;
	}

	void OnCollisionEnter( Collision col )
	{
		// The three branches differ only in which ball tag scores and in the flash colour. Any
		// unmatched tag, including the other colours' balls, counts as a miss.
		if( gameObject.transform.tag == "Player_Red" )
		{
			if( col.collider.tag == "Ball_Heart" )
			{
				PlayerGameManagerPointer.AddHeart();
				EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_HEART_BALL );
			}
			else if( col.collider.tag == "Bonus_C_1" )
			{
				BonusTextPointer.AcquireBonusText( 'C' );
			}
			else if( col.collider.tag == "Bonus_a" )
			{
				BonusTextPointer.AcquireBonusText( 'a' );
			}
			else if( col.collider.tag == "Bonus_t" )
			{
				BonusTextPointer.AcquireBonusText( 't' );
			}
			else if( col.collider.tag == "Bonus_C_2" )
			{
				BonusTextPointer.AcquireBonusText( 'c' );
			}
			else if( col.collider.tag == "Bonus_h" )
			{
				// Of the letters, only h also starts bonus time.
				BonusTextPointer.AcquireBonusText( 'h' );
				PlayerGameManagerPointer.StartBonusTime();
			}
			else if( col.collider.tag == "Ball_Red" )
			{
				// Unity's object truth test skips scoring when no PlayerScore is assigned or it
				// has been destroyed.
				if( playerScore )
				{
					// AddScore runs before AddCombo, so a catch at combo 2 scores 1 + 2 = 3, and
					// then the combo becomes 3.
					playerScore.AddScore( 1 );
					playerScore.AddCombo( 1 );
					SetPlayerPositionBarColor( new Color( 1.0f, 0.0f, 0.0f, 150.0f / 255.0f ) );
					bOnPlayerPositionBar = true;
					fOnPlayerPositionBarTime = 0.0f;
					EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_CATCH_BALL );
				}
			}
			else if( col.collider.tag == "Ball_Rainbow" )
			{
				if( playerScore )
				{
					// Here the combo rises by 30 before AddScore, so a rainbow at combo 0 scores
					// 10 + 30 = 40.
					playerScore.AddCombo( 30 );
					playerScore.AddScore( 10 );
					SetPlayerPositionBarColor( new Color( 1.0f, 1.0f, 1.0f, 150.0f / 255.0f ) );
					bOnPlayerPositionBar = true;
					fOnPlayerPositionBarTime = 0.0f;
					EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_RAINBOW_BALL );
				}
			}
			else
			{
				PlayerGameManagerPointer.SubtractHeart();
				playerScore.ResetCombo();
				// The particle is placed at the colliding object's local position.
				PlayerGameManagerPointer.ShowDeadParticle( col.collider.gameObject.transform.localPosition );
				EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_DEAD_BALL );
			}
		}
		else if( gameObject.transform.tag == "Player_Green" )
		{
			if( col.collider.tag == "Ball_Heart" )
			{
				PlayerGameManagerPointer.AddHeart();
				EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_HEART_BALL );
			}
			else if( col.collider.tag == "Bonus_C_1" )
			{
				BonusTextPointer.AcquireBonusText( 'C' );
			}
			else if( col.collider.tag == "Bonus_a" )
			{
				BonusTextPointer.AcquireBonusText( 'a' );
			}
			else if( col.collider.tag == "Bonus_t" )
			{
				BonusTextPointer.AcquireBonusText( 't' );
			}
			else if( col.collider.tag == "Bonus_C_2" )
			{
				BonusTextPointer.AcquireBonusText( 'c' );
			}
			else if( col.collider.tag == "Bonus_h" )
			{
				BonusTextPointer.AcquireBonusText( 'h' );
				PlayerGameManagerPointer.StartBonusTime();
			}
			else if( col.collider.tag == "Ball_Green" )
			{
				if( playerScore )
				{
					playerScore.AddScore( 1 );
					playerScore.AddCombo( 1 );
					SetPlayerPositionBarColor( new Color( 74.0f / 255.0f, 229.0f / 255.0f, 0.0f / 255.0f, 150.0f / 255.0f ) );
					bOnPlayerPositionBar = true;
					fOnPlayerPositionBarTime = 0.0f;
					EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_CATCH_BALL );
				}
			}
			else if( col.collider.tag == "Ball_Rainbow" )
			{
				if( playerScore )
				{
					playerScore.AddCombo( 30 );
					playerScore.AddScore( 10 );
					SetPlayerPositionBarColor( new Color( 1.0f, 1.0f, 1.0f, 150.0f / 255.0f ) );
					bOnPlayerPositionBar = true;
					fOnPlayerPositionBarTime = 0.0f;
					EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_RAINBOW_BALL );
				}
			}
			else
			{
				PlayerGameManagerPointer.SubtractHeart();
				playerScore.ResetCombo();
				PlayerGameManagerPointer.ShowDeadParticle( col.collider.gameObject.transform.localPosition );
				EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_DEAD_BALL );
			}
		}
		else if( gameObject.transform.tag == "Player_Blue" )
		{
			if( col.collider.tag == "Ball_Heart" )
			{
				PlayerGameManagerPointer.AddHeart();
				EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_HEART_BALL );
			}
			else if( col.collider.tag == "Bonus_C_1" )
			{
				BonusTextPointer.AcquireBonusText( 'C' );
			}
			else if( col.collider.tag == "Bonus_a" )
			{
				BonusTextPointer.AcquireBonusText( 'a' );
			}
			else if( col.collider.tag == "Bonus_t" )
			{
				BonusTextPointer.AcquireBonusText( 't' );
			}
			else if( col.collider.tag == "Bonus_C_2" )
			{
				BonusTextPointer.AcquireBonusText( 'c' );
			}
			else if( col.collider.tag == "Bonus_h" )
			{
				BonusTextPointer.AcquireBonusText( 'h' );
				PlayerGameManagerPointer.StartBonusTime();
			}
			else if( col.collider.tag == "Ball_Blue" )
			{
				if( playerScore )
				{
					playerScore.AddScore( 1 );
					playerScore.AddCombo( 1 );
					SetPlayerPositionBarColor( new Color( 0.0f, 128.0f / 255.0f, 1.0f, 150.0f / 255.0f ) );
					bOnPlayerPositionBar = true;
					fOnPlayerPositionBarTime = 0.0f;
					EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_CATCH_BALL );
				}
			}
			else if( col.collider.tag == "Ball_Rainbow" )
			{
				if( playerScore )
				{
					playerScore.AddCombo( 30 );
					playerScore.AddScore( 10 );
					SetPlayerPositionBarColor( new Color( 1.0f, 1.0f, 1.0f, 150.0f / 255.0f ) );
					bOnPlayerPositionBar = true;
					fOnPlayerPositionBarTime = 0.0f;
					EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_RAINBOW_BALL );
				}
			}
			else
			{
				PlayerGameManagerPointer.SubtractHeart();
				playerScore.ResetCombo();
				PlayerGameManagerPointer.ShowDeadParticle( col.collider.gameObject.transform.localPosition );
				EffectSoundPlayPointer.PlayEffectSound( Sound_EffectPlay.EFFECT_SOUND.ES_DEAD_BALL );
			}
		}

		// Destroying the other object makes every contact a one-off, including heart and bonus
		// pickups.
		Destroy( col.gameObject );
	}
}
