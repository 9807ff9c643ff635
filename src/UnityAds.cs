/*
 * Shows Unity Ads videos and reacts to how they end. ShowMoneyAd and ShowReviveAd use the
 * "moneyVideo" placement and report whether playback started. A finished money ad revives the
 * game, while a skipped or failed one returns to the menu. The "noMoneyVideo" placement is
 * rate-limited through noMoneyAds_ReadyCount, which each of its results sets and IsShowNoMoneyAds
 * counts down.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class UnityAds : MonoBehaviour {

	public PlayGameManager PlayGameManagerPointer;
	public UIManager UIManagerPointer;


	/// <summary>
	/// The number of IsShowNoMoneyAds calls that must answer false before the "noMoneyVideo" ad is
	/// offered again.
	/// </summary>
	public int noMoneyAds_ReadyCount = 0;


	public bool ShowMoneyAd()
	{
		if(Advertisement.IsReady("moneyVideo"))
		{
			var options = new ShowOptions {resultCallback = HandleShowMoneyResult};
			Advertisement.Show("moneyVideo", options);

			return true;
		}
		else 
		{
			return false;
		}
	}

	public bool ShowReviveAd()
	{
		if(Advertisement.IsReady("moneyVideo"))
		{
			var options = new ShowOptions {resultCallback = HandleShowReviveResult};
			Advertisement.Show("moneyVideo", options);
			
			return true;
		}
		else 
		{
			return false;
		}
	}


	public void ShowNoMoneyAd()
	{
		if(Advertisement.IsReady("noMoneyVideo"))
		{
			var options = new ShowOptions {resultCallback = HandleShowNoMoneyResult};
			Advertisement.Show("noMoneyVideo", options);
		}
	}

	private void HandleShowMoneyResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			PlayGameManagerPointer.ApplyRevivePlayGame();
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			UIManagerPointer.Backtomenu();
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			UIManagerPointer.Backtomenu();
			break;
		}
	}

	private void HandleShowReviveResult (ShowResult result)
	{
		// Only logs; the revive outcome changes no game state here.
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");

			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");

			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			
			break;
		}
	}

	private void HandleShowNoMoneyResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("[HandleShowNoMoneyResult] : The ad was successfully shown.");
			// Random.Range with ints excludes the upper bound: 10 to 14 calls after a finished ad,
			// 4 to 6 after a skip, and always 2 after a failure.
			noMoneyAds_ReadyCount =  Random.Range(10, 15);
			break;
		case ShowResult.Skipped:
			Debug.Log ("[HandleShowNoMoneyResult] : The ad was skipped before reaching the end.");
			noMoneyAds_ReadyCount = Random.Range(4, 7);
			break;
		case ShowResult.Failed:
			Debug.LogError ("[HandleShowNoMoneyResult] : The ad failed to be shown.");
			noMoneyAds_ReadyCount = Random.Range(2, 3);
			break;
		}
	}

	public bool IsShowNoMoneyAds()
	{
		// While the counter is positive, each call uses one and answers false, so after a value of
		// 12 the next 12 calls return false.
		if( noMoneyAds_ReadyCount > 0  )
		{
			noMoneyAds_ReadyCount --;
			return false;
		}
		
		if(Advertisement.IsReady("noMoneyVideo"))
		{
			return true;
		}
		
		// When the ad is not ready the counter keeps falling below zero, and only a new ad result
		// makes it positive again.
		noMoneyAds_ReadyCount --;
		return false;
	}

}
