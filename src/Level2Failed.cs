/*
 * Shows the GameController's LevelFailed panel directly when a "Flesh"-tagged object collides,
 * without the delay, time freeze or LF flag.
 */
using UnityEngine;

public class Level2Failed : MonoBehaviour {
    public GameObject gam;

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag=="Flesh")
        { 
      gam.GetComponent<GameController>().LevelFailed.SetActive(true);
        }
    }
	
	void Start () {
		
	}
    void Update ()
    {
		
	}
}
