/*
 * Turns a character into a ragdoll: Start switches its Animator off, then every frame gravity is
 * turned on for RB entries 0 to 10.
 */
using UnityEngine;



public class RagdollActive : MonoBehaviour
{

	public Rigidbody[] RB;
	public Animator aa;

	// Use this for initialization
	void Start ()
		{
			aa.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
		{
			// RB must hold at least eleven rigidbodies, or this throws each frame.
			RB [0].useGravity = true;
			RB [1].useGravity = true;
			RB [2].useGravity = true;
			RB [3].useGravity = true;
			RB [4].useGravity = true;
			RB [5].useGravity = true;
			RB [6].useGravity = true;
			RB [7].useGravity = true;
			RB [8].useGravity = true;
			RB [9].useGravity = true;
			RB [10].useGravity = true;
	}
}
