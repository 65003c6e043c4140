/*
 * String constants for Play Games achievement and leaderboard ids, with the point value in each
 * name; btnShowLeaderboard reads leaderboard_highscore to report and show the stored highscore.
 */
using UnityEngine;

public static class GPGSIds {
	public const string achievement_bronze_medal__100_points = "YOUR_ACHIEVEMENT_BRONZE_MEDAL_ID";
	public const string achievement_gold_medal__400_points = "YOUR_ACHIEVEMENT_GOLD_MEDAL_400_ID";
	public const string achievement_gold_medal__300_points = "YOUR_ACHIEVEMENT_GOLD_MEDAL_300_ID";
	public const string achievement_hero__600_points = "YOUR_ACHIEVEMENT_HERO_ID";
	public const string achievement_diamond__500_points = "YOUR_ACHIEVEMENT_DIAMOND_ID";
	public const string achievement_silver_medal__200_points = "YOUR_ACHIEVEMENT_SILVER_MEDAL_ID";
	public const string leaderboard_highscore = "YOUR_LEADERBOARD_HIGHSCORE_ID";
	public const string achievement_success__1_points = "YOUR_ACHIEVEMENT_SUCCESS_ID";
}
