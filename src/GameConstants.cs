/*
 * Static values any script can read or write without an instance: level key, store link, scores,
 * ad flags and selected vehicle.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {
	
	public static bool videoAdShown ;
	public static string keyForLevel="fz_game_level";
	public static string rateUsUrl = "https://play.google.com/store/apps/details?id=com.example.construction.simulator.excavator";
	public static float score = 0;
	public static float highscore = 0;
	public static bool splashAdShown = false;
	public static int SelectedVehicle = 1;
}
