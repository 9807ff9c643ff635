/*
 * Tracks a five-letter bonus display: ClearTextStatus dims every letter to translucent yellow and
 * resets the index, and AcquireBonusText lights one letter fully opaque, records the index and
 * plays the bonus sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusText : MonoBehaviour {

	public Sound_EffectPlay EffectSoundPlayPointer;


	public Text BonusText_C1;
	public Text BonusText_a;
	public Text BonusText_t;
	public Text BonusText_c2;
	public Text BonusText_h;

	/// <summary>
	/// Becomes 1 to 4 after 'C', 'a', 't', 'c'; 'h' and ClearTextStatus reset it to 0.
	/// </summary>
	int AcquireBonusIndex;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void ClearTextStatus()
	{
		AcquireBonusIndex = 0;

		// Alpha 95/255 marks an uncollected letter; collected ones use the same yellow at full
		// alpha.
		BonusText_C1.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 95.0f / 255.0f);
		BonusText_a.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 95.0f / 255.0f);
		BonusText_t.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 95.0f / 255.0f);
		BonusText_c2.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 95.0f / 255.0f);
		BonusText_h.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 95.0f / 255.0f);
	}

	public int GetAcquireBonusIndex()
	{
		return AcquireBonusIndex;
	}

	/// <summary>
	/// Case-sensitive: 'C' and 'c' light different letters; any other character changes nothing and
	/// plays no sound.
	/// </summary>
	public void AcquireBonusText(char text)
	{
		if (text == 'C')
		{
			BonusText_C1.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 255.0f / 255.0f);
			AcquireBonusIndex = 1;
			EffectSoundPlayPointer.PlayEffectSound(Sound_EffectPlay.EFFECT_SOUND.ES_BONUS_TEXT);
		}
		else if (text == 'a')
		{
			BonusText_a.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 255.0f / 255.0f);
			AcquireBonusIndex = 2;
			EffectSoundPlayPointer.PlayEffectSound(Sound_EffectPlay.EFFECT_SOUND.ES_BONUS_TEXT);
		}
		else if (text == 't')
		{
			BonusText_t.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 255.0f / 255.0f);
			AcquireBonusIndex = 3;
			EffectSoundPlayPointer.PlayEffectSound(Sound_EffectPlay.EFFECT_SOUND.ES_BONUS_TEXT);
		}
		else if (text == 'c')
		{
			BonusText_c2.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 255.0f / 255.0f);
			AcquireBonusIndex = 4;
			EffectSoundPlayPointer.PlayEffectSound(Sound_EffectPlay.EFFECT_SOUND.ES_BONUS_TEXT);
		}
		else if (text == 'h')
		{
			BonusText_h.color = new Color (255.0f / 255.0f, 248.0f / 255.0f, 0.0f, 255.0f / 255.0f);
			// 'h' wraps the index to 0, though the letters stay lit until ClearTextStatus dims
			// them.
			AcquireBonusIndex = 0;
			EffectSoundPlayPointer.PlayEffectSound(Sound_EffectPlay.EFFECT_SOUND.ES_BONUS_TEXT);
		}
	}
}
