/*
 * Holds the Google Play Games leaderboard ID as a compile-time constant.
 */
using UnityEngine;

public static class GPGSIds {
	public const string leaderboard_score = "LEADERBOARD_ID_PLACEHOLDER";
}
