using UnityEngine;

public class MuzzleFlash : MonoBehaviour
{
}
