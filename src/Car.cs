using UnityEngine;

public class Car : MonoBehaviour
{
}
