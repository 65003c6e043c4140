/*
 * Mutable static game settings; MAX_TIME allows 420 seconds, and GameController resets elapsed
 * time each level.
 */
using UnityEngine;

public class Config {
	public static int MAX_LEVEL = 11;

	public static bool SOUND_ON = true;

	public static float MAX_TIME = (60.0f * 7); // total 7 minutes

	public static int INITIAL_LIVES = 10;

	public static Vector3 IMG_PIKACHU_SIZE = new Vector3(23.75f, 28.175f, 1.0f);

}
