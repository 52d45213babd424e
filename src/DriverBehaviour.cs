using UnityEngine;

public class DriverBehaviour : MonoBehaviour
{
}
