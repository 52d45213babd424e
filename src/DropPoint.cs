/*
 * Empty marker component; ESDManager gathers the active ones at Awake as supply box drop
 * positions.
 */
using UnityEngine;

public class DropPoint : MonoBehaviour {
}
