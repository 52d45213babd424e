/*
 * Turns this transform to face the main camera every frame.
 */
using UnityEngine;

public class LookAtMainCamera : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        transform.LookAt(Camera.main.transform.position);
    }
}
