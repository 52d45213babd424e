/*
 * An empty MonoBehaviour base shared by the animated and navigation path components.
 */
using UnityEngine;


public class BasePath : MonoBehaviour
{
}
