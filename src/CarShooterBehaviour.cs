using UnityEngine;

public class CarShooterBehaviour : MonoBehaviour
{
}
