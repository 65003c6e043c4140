/*
 * Shared string keys for high score, play count and sound settings.
 */
using UnityEngine;

public class Keys {
	public static string HIGHSCORE = "highscore";
	public static string PLAYEDTIMES = "PlayedTimes";
	public static string SOUNDVALUE = "SoundValue";
}
