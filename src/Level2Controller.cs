/*
 * Sets up level 2's scene: Start places Enemy1 at Position1 and starts the prisoner's "Level"
 * animation. Any collider entering this trigger hides Enemy1. A "Flesh"-tagged collider entering
 * while EnemyDied is not 1 also reveals Enemy2, ends the prisoner's "Level" state and starts the
 * boat's spline movement.
 */
using UnityEngine;

public class Level2Controller : MonoBehaviour
{
    public GameObject Position1;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public Animator Prisoner;
    public GameObject BoatMovement;
    // Use this for initialization
    void Start()
	{
        Enemy1.SetActive(true);
        Enemy1.transform.position = Position1.transform.position;
        Enemy1.transform.rotation = Position1.transform.rotation;
       
        Prisoner.SetBool("Level", true);
	}
	
    private void OnTriggerEnter(Collider col)
    {
       
        Enemy1.SetActive(false);
        if (col.gameObject.tag == "Flesh" && Damage.EnemyDied!=1)
        {
            Enemy2.SetActive(true);
          
            Prisoner.SetBool("Level", false);
            BoatMovement.GetComponent<SWS.splineMove>().enabled=true;
        }

    }

	// Update is called once per frame
	void Update () {
		
	}


}
