using UnityEngine;

/// <summary>
/// Flags level 7 failure when either named vehicle or a body reaches this trigger.
/// </summary>
public class Level7Controller : MonoBehaviour
{

    public bool isLevelFail;
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name=="L200-FBX (1)"||col.gameObject.name=="L200-FBX (2)" || col.gameObject.tag=="Flesh")
        {
            isLevelFail = true;
        }
    }



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
