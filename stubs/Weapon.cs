// Stand-in for the weapon asset (WeaponBehavior, WeaponEffects): it holds the bullets left; the
// start in example/ fires it.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public int bulletsLeft;
}

public class WeaponEffects : MonoBehaviour
{
    public static int hitedL4;
}
