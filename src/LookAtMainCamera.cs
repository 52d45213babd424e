using UnityEngine;

public class LookAtMainCamera : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
