/*
 * Runs a level countdown: Start picks the starting time from the saved LevelNo, then the Wait
 * coroutine calls CountDown once a second and CountDown schedules the next Wait until both values
 * reach zero, when LevelFailed is shown. Update only redraws TimerText from Minutes and Seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

	public Text TimerText;

	public float Minutes ;
	public float Seconds ;
	public GameObject LevelFailed;
	public GameObject Level ;

	int LevelNo;

	bool flag = true;
	// Use this for initialization
	void Start ()
	{
		// Levels outside 1 to 10 keep the Inspector values.
		LevelNo = PlayerPrefs.GetInt ("LevelNo");
		if (LevelNo == 1) {
			Minutes = 1;
			Seconds = 0;
		}
		if (LevelNo == 2) {
			Minutes = 2;
			Seconds = 0;
		}

		if (LevelNo == 3) {
			Minutes = 1;
			Seconds = 30;
		}
		if (LevelNo == 4) {
			Minutes = 2;
			Seconds = 0;
		}
		
		if (LevelNo == 5) {
			Minutes = 2;
			Seconds = 30;
		}
		if (LevelNo == 6) {
			Minutes = 1;
			Seconds = 30;
		}
		
		if (LevelNo == 7) {
			Minutes = 1;
			Seconds = 30;
		}		
		if (LevelNo == 8) {
			Minutes = 1;
			Seconds = 30;
		}		
		if (LevelNo == 9) {
			Minutes = 2;
			Seconds = 0;
		}		
		if (LevelNo == 10) {
			Minutes = 2;
			Seconds = 30;
		}
		StartCoroutine (Wait ());
	}
	
	// Update is called once per frame
	void Update ()
		{
		// Pads single-digit seconds, so 1 minute 5 seconds reads 1:05.
		if (Seconds < 10) {
						TimerText.text = Minutes + ":0" + Seconds;
				}
		if (Seconds > 9) {
			TimerText.text = Minutes + ":" + Seconds;
		}

	}

	public void CountDown ()
		{
			
			// Borrowing a minute sets Seconds to 60, which the decrement below turns to 59, so
			// 2:00 becomes 1:59.
			if (Seconds <= 0) {
				MinusMinute ();
				Seconds = 60;
			}
			
			if (Minutes >= 0) {
				
				MinusSeconds ();
			}
			
			
			if (Minutes <= 0 && Seconds <= 0) {
				
				LevelFailed.SetActive (true);
				StopTimer ();
			} else {
				StartCoroutine (Wait ());
			}
		if (Minutes == 3 && Seconds <= 30 && flag) {
			flag = false;

			}
	}
	
	public void MinusMinute ()
		{
			Minutes--;
	}
	
	public void MinusSeconds ()
		{
			Seconds--;
	}
	
	public IEnumerator Wait ()
		{
			yield return new WaitForSeconds (1);
			CountDown ();
	}
	
	public void StopTimer ()
		{
			Seconds = 0;
			Minutes = 0;
	}
}
