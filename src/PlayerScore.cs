/*
 * Keeps the round's score and combo and mirrors them to text fields. Each catch adds its base
 * points plus the current combo, and a miss clears the combo. When the shown score passes the
 * stored best, PlayGameManager saves it at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScore : MonoBehaviour
{
	public PlayGameManager PlayGameManagerPointer;
	int Score;
	int ComboScore;

	public Text uiScore;
	public Text uiCombo;

	public Text SelectUI_Score;
	public Text SelectUI_BestScore;


	// Use this for initialization
	void Start()
	{
		SetScoreText( Score );
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	// NEW GAME
	public void NewGame()
	{
		Score = 0;
		ComboScore = 0;
	}

	// 스코어를 추가한다.
	public void AddScore( int score )
	{
		Score += (score + ComboScore);
		SetScoreText( Score );
	}

	// 콤보 Reset
	public void ResetCombo()
	{
		ComboScore = 0;
		uiCombo.transform.gameObject.SetActive( false );
	}

	// 콤보를 추가한다.
	public void AddCombo( int combo = 1 )
	{
		ComboScore += combo;
		uiCombo.transform.gameObject.SetActive( true );
		uiCombo.text = string.Format( "Combo  +{0:N0}", ComboScore );
	}

	void SetScoreText( int score )
	{
		// With no score text assigned nothing is updated, including the best score.
		if( uiScore == null )
		{
			return;
		}

		uiScore.text = string.Format( "{0:N0}", score );

		SelectUI_Score.text = string.Format( "Score\r\n{0:N0}", score );
		// Checked on every score change, so the best is saved as soon as it is passed, not only at
		// round end.
		if( score > PlayGameManagerPointer.GetBestScore() )
		{
			PlayGameManagerPointer.SetBestScore( score );
			SelectUI_BestScore.text = string.Format( "Best\r\n{0:N0}", score );
		}
	}

}
