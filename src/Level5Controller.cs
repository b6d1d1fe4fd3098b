using UnityEngine;

/// <summary>
/// Sets the four spies' starting animation; M1 to M3 are shown by GameController.
/// </summary>
public class Level5Controller : MonoBehaviour {
    public Animator E1, E2, E3, E4;

    public GameObject M1, M2, M3;
    // Use this for initialization
    void Start () {
        E1.SetBool("Level", false);
        E2.SetBool("Level", false);
        E3.SetBool("Level", false);
        E4.SetBool("Level", false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
