// Stand-in for the waypoint mover asset (SWS.splineMove): it moves nothing here; a mover runs
// while it is enabled, and Pause stops it.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public void Pause(float seconds) { enabled = false; }
    }
}
