using UnityEngine;

/// <summary>
/// Logs elapsed play time, rounded to whole seconds, every frame.
/// </summary>
public class Timer : MonoBehaviour {
	float time;
	int seconds=0;
	int min=0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		time += Time.deltaTime;
		seconds = Mathf.RoundToInt (time);
		
		Debug.Log("Time in Seconds : "+seconds);
	}
	/// <summary>
	/// Nothing in this class calls this method.
	/// </summary>
	void Minutes(){
		if (seconds == 60) {
						min++;
				}
		
	}
}
