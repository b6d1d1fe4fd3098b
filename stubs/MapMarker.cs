// Stand-in for the map marker asset: the marker shows on the map while isActive.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
