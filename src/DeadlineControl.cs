/*
 * Destroys any object that collides with this deadline, first resetting the player's combo when
 * its tag matches the ball colour PlayGameManager currently asks to catch.
 */
using UnityEngine;

public class DeadlineControl : MonoBehaviour {

	public PlayGameManager PlayerGameManagerPointer;

	public PlayerScore playerScore;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	void OnCollisionEnter(Collision col)
	{
		if (PlayerGameManagerPointer.GetCurrentCatchBallType() == PlayGameManager.CATCH_BALL_TYPE.BALL_RED)
		{
			if (col.collider.tag == "Ball_Red")
			{
				playerScore.ResetCombo();
			}
		}
		else if (PlayerGameManagerPointer.GetCurrentCatchBallType() == PlayGameManager.CATCH_BALL_TYPE.BALL_GREEN)
		{
			if (col.collider.tag == "Ball_Green")
			{
				playerScore.ResetCombo();
			}
		}
		else if (PlayerGameManagerPointer.GetCurrentCatchBallType() == PlayGameManager.CATCH_BALL_TYPE.BALL_BLUE)
		{
			if (col.collider.tag == "Ball_Blue")
			{
				playerScore.ResetCombo();
			}
		}

		// Runs for every collision, matching or not, so no ball survives crossing the line.
		Destroy (col.gameObject);
	}
}
