using UnityEngine;

/// <summary>
/// Sets the level 9 bomber's starting animation at load.
/// </summary>
public class Level9Controller : MonoBehaviour
{
    public Animator Sucide;
    // Use this for initialization
    void Start()
    {
        Sucide.SetBool("Level", false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
