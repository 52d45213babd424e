using UnityEngine;

public class Ignition : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
}
