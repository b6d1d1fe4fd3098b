using UnityEngine;

/// <summary>
/// Starts the walking animation of both level 3 prisoners.
/// </summary>
public class Level3Controller : MonoBehaviour
{
    public GameObject Prisoner1Movement;
    public GameObject Prisoner2Movement;
    public Animator p1,p2;


    // Use this for initialization
    void Start () {
        p1.SetBool("Level", true);
        p2.SetBool("Level", true);

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
