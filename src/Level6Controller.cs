/*
 * Sets isTrigger when an object named exactly "L200-FBX" enters the trigger, which GameController
 * polls to fail level 6.
 */
using UnityEngine;

public class Level6Controller : MonoBehaviour {

    public bool isTrigger;
    public Animator E1;
	void OnTriggerEnter(Collider col) {
        if (col.gameObject.name == "L200-FBX")
        {
            isTrigger = true;
        }
	}

    void Start()
    {
        E1.SetBool("Level", false);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
