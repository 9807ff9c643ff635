/*
 * Switches the UI between the selection screen, the play screen and popups, and passes player
 * actions to PlayGameManager. Start and FinishGame show only the selection screen. StartGame shows
 * the play screen, clears the score and combo texts, then calls StartPlay. Pause, Continue and
 * Backtomenu each pair a popup change with the matching PlayGameManager call.
 */
using UnityEngine;
using UnityEngine.UI;


using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class UIManager : MonoBehaviour {

	public PlayGameManager PlayGameManagerPointer;

	public GameObject UI_PlayGame;
	public GameObject UI_Select;
	public GameObject UIBonusTimePointer;
	public GameObject UI_PausePopup;
	public GameObject UI_QuitPopup;
	public GameObject UI_RevivePopup;

    public Text ScoreText;
    public Text ComboText;
    public Text StartMessage;
	
	public Text BestScore;
	public Text CurrentScore;

	// Use this for initialization
	void Start () {
	
		UI_PlayGame.SetActive(false);
		UI_PausePopup.SetActive(false);
		UI_Select.SetActive(true);
		UIBonusTimePointer.SetActive(false);

		UI_QuitPopup.SetActive(false);
		UI_RevivePopup.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartGame()
	{
		UI_PlayGame.SetActive(true);
		UI_PausePopup.SetActive(false);
		UI_Select.SetActive(false);
		UIBonusTimePointer.SetActive(false);

		UI_QuitPopup.SetActive(false);
		UI_RevivePopup.SetActive(false);
		
		ScoreText.text	= "0";
		StartMessage.transform.gameObject.SetActive(true);
		ComboText.transform.gameObject.SetActive(false );
		ComboText.text	= string.Empty;
		CurrentScore.text		= "0";

		// StartPlay is called last, after the play screen and its texts have been reset.
		PlayGameManagerPointer.StartPlay();
	}

	public void PauseGame()
	{
		PlayGameManagerPointer.PauseGame();
		UI_PausePopup.SetActive(true);
	}

	public void Continue()
	{
		UI_PausePopup.SetActive(false);
		PlayGameManagerPointer.ContinueGame();
	}

	public void Backtomenu()
	{
		
		// Restores normal time scale before finishing, so time runs at normal speed after leaving
		// the game.
		Time.timeScale = 1.0f;
		
		
		UI_PausePopup.SetActive(false);
		PlayGameManagerPointer.FinishGame();	
	}

	/// <summary>
	/// Only updates panels and does not call PlayGameManager, unlike Backtomenu.
	/// </summary>
	public void FinishGame()
	{
		UI_PlayGame.SetActive(false);
		UI_PausePopup.SetActive(false);
		UI_Select.SetActive(true);
		UIBonusTimePointer.SetActive(false);

		UI_QuitPopup.SetActive(false);
		UI_RevivePopup.SetActive(false);

	}

	public void HideQuitPopup()
	{
		UI_QuitPopup.SetActive(false);
	}

	public void HideRevivePopup()
	{
		UI_RevivePopup.SetActive(false);	
	}


	public void QuitApplication()
	{
		Application.Quit();
	}
}
