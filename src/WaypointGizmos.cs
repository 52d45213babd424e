/*
 * A MonoBehaviour whose OnDrawGizmos hook draws nothing.
 */
using UnityEngine;


public class WaypointGizmos : MonoBehaviour
{
    private void OnDrawGizmos()
    {
    }
}
