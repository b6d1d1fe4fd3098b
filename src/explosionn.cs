/*
 * On the first qualifying entry one enemy death is counted, then the delayed Wait coroutine shows
 * the mine object and enables RagdollActive on nine ragdoll parts, whose Update switches their
 * rigidbodies' gravity on.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A mine trigger that explodes one second after the first object tagged "Flesh" enters it.
/// </summary>
public class explosionn : MonoBehaviour {

	public GameObject mine;
	public GameObject[]	RagDollState;



	/// <summary>
	/// Static, so the first trigger to fire blocks every explosionn instance, and the value
	/// survives scene loads.
	/// </summary>
	public static bool isMineExplosion = false;
	void OnTriggerEnter(Collider col) {
		if(col.gameObject.tag == "Flesh" && isMineExplosion == false)
			{
				StartCoroutine ("Wait");
			isMineExplosion = true;
			Damage.EnemyDied++;

		}
	}
	
	IEnumerator Wait()
	 {
		yield return new WaitForSeconds(1);
		mine.SetActive (true);
		// RagDollState needs nine entries, indices 0 to 8, each carrying a RagdollActive.
		RagDollState [0].GetComponent<RagdollActive>().enabled = true;
		RagDollState [1].GetComponent<RagdollActive>().enabled = true;	
		RagDollState [2].GetComponent<RagdollActive>().enabled = true;	
		RagDollState [3].GetComponent<RagdollActive>().enabled = true;	
		RagDollState [4].GetComponent<RagdollActive>().enabled = true;	
		RagDollState [5].GetComponent<RagdollActive>().enabled = true;	
		RagDollState [6].GetComponent<RagdollActive>().enabled = true;	
		RagDollState [7].GetComponent<RagdollActive>().enabled = true;	
		RagDollState [8].GetComponent<RagdollActive>().enabled = true;	

	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
