/*
 * Turns an enemy into a ragdoll once its Hits counter reaches 1. It hides the enemy's arrow and
 * map marker, empties the power bar and adds one to the shared static kill count EnemyDied. It
 * then pauses the spline movement of the enemy and of any assigned car.
 */
using UnityEngine;

using UnityEngine.UI;

public class Damage : MonoBehaviour
{

    public GameObject ragdol;
    public GameObject car;
    public static int EnemyDied;
    public int Hits;
    public GameObject power;
    private Image img;
    public bool flag;
    public GameObject Arrow;
    void Start()
    {
        Hits = 0;
        img = power.GetComponent<Image>();
    }

    void Update()
    {

        if (Hits == 1)
        {
            Arrow.SetActive(false);
            gameObject.GetComponent<MapMarker>().isActive = false;
            img.fillAmount = 0;
            ragdol.GetComponent<RagdollActive>().enabled = true;

            // Moving Hits past 1 stops this block from running again next frame, so each enemy
            // adds only one kill to EnemyDied.
            Hits = 2;
            EnemyDied = EnemyDied + 1;
            if (ragdol.GetComponent<SWS.splineMove>() != null)
            {
                ragdol.GetComponent<SWS.splineMove>().Pause(0);
            }


            if (car != null)
            {
                if (car.GetComponent<SWS.splineMove>() != null)
                {
                    car.GetComponent<SWS.splineMove>().Pause(0);
                }
            }

        }

    }
}
