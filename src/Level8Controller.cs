using UnityEngine;

/// <summary>
/// Starts the level 8 bomber's animation at load.
/// </summary>
public class Level8Controller : MonoBehaviour
{
    public Animator sucide;
    // Use this for initialization
    void Start()
    {
        sucide.SetBool("Level", true);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
