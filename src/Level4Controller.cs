/*
 * Sets the "L4" animator flag on four level-4 enemies once at Start, then enables each enemy's
 * spline movement.
 */
using UnityEngine;

public class Level4Controller : MonoBehaviour
{
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;

    public Animator E1;
    public Animator E2;
    public Animator E3;
    public Animator E4;
    // Use this for initialization
    void Start () {
        E1.SetBool("L4", true);
        E2.SetBool("L4", true);
        E3.SetBool("L4", true);
        E4.SetBool("L4", true);
        
	}
	
	// Update is called once per frame
	void Update () {
        // This runs every frame, so the spline movers stay enabled even if something else turns
        // them off. All four Enemy fields must be assigned and carry an SWS.splineMove.
        Enemy1.GetComponent<SWS.splineMove>().enabled = true;
        Enemy2.GetComponent<SWS.splineMove>().enabled = true;
        Enemy3.GetComponent<SWS.splineMove>().enabled = true;
        Enemy4.GetComponent<SWS.splineMove>().enabled = true;
    }
}
