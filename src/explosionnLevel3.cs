/*
 * Handles two mines in one trigger: a "Flesh" collider starts Wait and a "Flesh2" collider starts
 * Wait2, and one second later each activates its own mine object and enables RagdollActive on a
 * set of ragdoll parts. Both sets include RagDoll[2] to [14], so the second mine to fire
 * re-enables components already on.
 */
using UnityEngine;
using System.Collections;

public class explosionnLevel3 : MonoBehaviour {

	public GameObject[] mine;
	public GameObject[]	RagDoll;



	/// <summary>
	/// Static, so shared by every instance and kept across scene loads; it turns true once either
	/// tag enters, but is not checked before a coroutine starts.
	/// </summary>
	public static bool isMineExploded = false;
	void OnTriggerEnter(Collider col) {
		// Logs the name and tag of every entering collider, matching or not.
		print (col.gameObject.name);
		print (col.gameObject.tag);
		if(col.gameObject.tag == "Flesh")
		{
			StartCoroutine ("Wait");
			isMineExploded = true;
		}	
		if(col.gameObject.tag == "Flesh2")
			{
			print (col.gameObject.tag);
				StartCoroutine ("Wait2");
				isMineExploded = true;
		}
	}
	
	IEnumerator Wait()
	 {
		yield return new WaitForSeconds(1);
				// Needs at least one mine entry and fifteen RagDoll entries, each with a
				// RagdollActive; RagDoll[1] is left to Wait2.
				mine [0].SetActive (true);
				RagDoll [0].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [2].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [3].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [4].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [5].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [6].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [7].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [8].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [9].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [10].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [11].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [12].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [13].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [14].GetComponent<RagdollActive> ().enabled = true;	
						

	}
	IEnumerator Wait2()
	{
		yield return new WaitForSeconds(1);
				// Same as Wait but with mine[1] and RagDoll[1] in place of mine[0] and RagDoll[0].
				mine [1].SetActive (true);
				RagDoll [1].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [2].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [3].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [4].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [5].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [6].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [7].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [8].GetComponent<RagdollActive> ().enabled = true;
				RagDoll [9].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [10].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [11].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [12].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [13].GetComponent<RagdollActive> ().enabled = true;	
				RagDoll [14].GetComponent<RagdollActive> ().enabled = true;	
	}
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
