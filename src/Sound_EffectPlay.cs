/*
 * Holds the game's audio sources and plays them on request: background music can be played, paused
 * or stopped, and PlayEffectSound maps each EFFECT_SOUND value to one effect source.
 */
using UnityEngine;

public class Sound_EffectPlay : MonoBehaviour {

	public enum EFFECT_SOUND
	{
		ES_CATCH_BALL = 0,
		ES_DEAD_BALL,
		ES_BONUS_TEXT,
		ES_HEART_BALL,
		ES_RAINBOW_BALL,
	}

	public AudioSource	Snd_PlayBackground;
	public AudioSource	Snd_CatchBall;
	public AudioSource	Snd_DeadBall;
	public AudioSource	Snd_BonusText;
	public AudioSource	Snd_HeartBall;
	public AudioSource	Snd_RainbowBall;

	void Start () {

	}
	
	void Update () {
	}

	public void PlayBackground()
	{
		Debug.Log("PlayBackground");
		Snd_PlayBackground.Play();
	}

	public void PauseBackground()
	{
		Snd_PlayBackground.Pause();
	}
	
	public void StopGameBackground()
	{
		Snd_PlayBackground.Stop();
	}

	public void PlayEffectSound(EFFECT_SOUND es)
	{
		// A value outside the five listed cases plays nothing.
		switch(es)
		{
		case EFFECT_SOUND.ES_CATCH_BALL:
			Snd_CatchBall.Play();
			break;

		case EFFECT_SOUND.ES_DEAD_BALL: 
			Snd_DeadBall.Play();
			break;

		case EFFECT_SOUND.ES_BONUS_TEXT:
			Snd_BonusText.Play();
			break;

		case EFFECT_SOUND.ES_HEART_BALL:
			Snd_HeartBall.Play();
			break;
		
		case EFFECT_SOUND.ES_RAINBOW_BALL:
			Snd_RainbowBall.Play();
			break; 
		}
	}
}
