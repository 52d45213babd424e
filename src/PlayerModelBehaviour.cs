using UnityEngine;

public class PlayerModelBehaviour : MonoBehaviour
{
}
